namespace AssetUpdate
{
    /// <summary>
    /// A downloaded archive (LocalPath) and the place it is unpacked to (DecompressPath).
    /// </summary>
    public class CompressedAssetFileInfo : FileInfo
    {
        protected string localPath;
        protected string decompressPath;

        public virtual string LocalPath
        {
            get { return localPath; }
        }

        public virtual string DecompressPath
        {
            get { return decompressPath; }
        }
    }
}
