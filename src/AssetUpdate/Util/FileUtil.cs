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
    }
}
