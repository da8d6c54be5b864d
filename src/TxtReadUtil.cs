/*
 * Reads line-based text, either from a TextAsset under Resources or from a downloaded CSV under
 * persistentDataPath/Cfg, turning CRLF into LF so that both split into lines on '\n'.
 */
using System.IO;
using UnityEngine;

public class TxtReadUtil
{
    //读Resources下的文本，按行返回
    public static string[] ReadFromFileInResources(string path)
    {
        TextAsset textAsset = Resources.Load<TextAsset>(path);
        if (textAsset == null) {
            // A missing asset gives an empty array, while the external reader below gives null for
            // a missing file.
            return new string[0];
        }
        // Text that ends with a newline yields an empty string as its last element.
        return textAsset.text.Replace("\r\n", "\n").Split('\n');
    }

    //读下载到persistentDataPath/Cfg下的配置表<name>.csv，按行返回；没有文件时返回null
    public static string[] ReadExternalCSVFileBySplit(string name)
    {
        string path = Application.persistentDataPath + "/Cfg/" + name + ".csv";
        if (!File.Exists(path)) {
            return null;
        }
        return File.ReadAllText(path).Replace("\r\n", "\n").Split('\n');
    }
}
