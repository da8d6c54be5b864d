using System;
using System.IO;

namespace SevenZip
{
    public interface ICodeProgress
    {
        /// <summary>
        /// Callback progress.
        /// </summary>
        /// <param name="inSize">
        /// Processed input size. -1 means unknown value.
        /// </param>
        /// <param name="outSize">
        /// Processed output size. -1 means unknown value.    
        /// </param>
        void SetProgress(Int64 inSize, Int64 outSize);
    };

    public interface ISetCoderProperties
    {
        /// <summary>
        /// These are parallel arrays: properties[i] is the value for propIDs[i].
        /// </summary>
        void SetCoderProperties(CoderPropID[] propIDs, object[] properties);
    }


    public interface ISetDecoderProperties
    {
        /// <summary>
        /// Takes the property bytes that WriteCoderProperties wrote on the encoding side.
        /// </summary>
        void SetDecoderProperties(byte[] properties);
    }

    public interface IWriteCoderProperties
    {
        void WriteCoderProperties(Stream outStream);
    }
}
