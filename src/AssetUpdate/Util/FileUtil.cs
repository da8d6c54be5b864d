/*
 * Whole-file helpers the resource updater uses to read its saved resource list and store
 * downloaded bytes.
 */
using System.IO;

namespace AssetUpdate.Util
{
    public class FileUtil
    {
        //读本地文件，不存在时返回空字符串
        public static string ReadLocalFile(string filePath)
        {
            if (!File.Exists(filePath)) {
                return "";
            }
            return File.ReadAllText(filePath);
        }

        //写本地文件，目录不存在时先建
        public static void WriteLocalFile(byte[] bytes, string filePath)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            // Any file already at the path is replaced in full.
            File.WriteAllBytes(filePath, bytes);
        }
    }
}
