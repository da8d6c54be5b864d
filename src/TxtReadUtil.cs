using UnityEngine;

public class TxtReadUtil
{
    //读Resources下的文本，按行返回
    public static string[] ReadFromFileInResources(string path)
    {
        TextAsset textAsset = Resources.Load<TextAsset>(path);
        if (textAsset == null) {
            return new string[0];
        }
        return textAsset.text.Replace("\r\n", "\n").Split('\n');
    }
}
