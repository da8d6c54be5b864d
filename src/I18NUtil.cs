/*
 * Loads localized text tables that map keys to display strings, and fills numbered placeholders in
 * those strings. Init creates the shared argument builders and loads a table into rsmLanguages.
 * GetValue then looks up a key, writes each argument into args[0] and args[1], and calls
 * SimpleFormat to substitute them into the shared buffer. All of this state is static, so each
 * call reuses and overwrites the same builders and buffer.
 */
using System;
using System.Text;
using System.Reflection;
using System.Collections.Generic;

public class I18NUtil
{
    private const string DEFAULT_ENCODING = "UTF-8";

    private const string rsm_key_file_path = "I18NText/rsm_message_key";    //  多语言key文件名
    private const string rsm_zh_file_path = "I18NText/rsm_message_zh";    //  简体中文
    private const string rsm_en_file_path = "I18NText/rsm_message_en";    //  英文
    private const string rsm_jp_file_path = "I18NText/rsm_message_jp";    //  日文
    private const string rsm_ko_file_path = "I18NText/rsm_message_ko";    //  韩文
    private const string rsm_all_file_path = "I18NText/language";

    private static Dictionary<string, string> rsmLanguages = new Dictionary<string, string>();
    /// <summary>
    /// Argument slots that SimpleFormat reads by placeholder number. They stay null until Init
    /// fills them, and GetValue only ever writes slots 0 and 1.
    /// </summary>
    private static  StringBuilder[]  args = new StringBuilder[ 10 ];
    private static  StringBuilder    buffer = new StringBuilder();
    //安卓
    private static StringBuilder[] androidArgs = new StringBuilder[10];
    private static StringBuilder androidBuffer = new StringBuilder();

    public static void Init()
    {
        // Init must run before a GetValue overload that takes arguments, because
        // ObjToStringBuilder clears and appends to these builders rather than creating them.
        for (int i = 0; i < args.Length; i++)
        {
            args[i] = new StringBuilder();
        }
        SetEnglish();
    }

    public static void SetEnglish()
    {
        LoadLanguageFile(2,  rsmLanguages);
    }
    public static void SetChineses()
    {
        LoadLanguageFile(2, rsmLanguages);
    }
    public static void SetJapaneses()
    {
        LoadLanguageFile(2, rsmLanguages);
    }
    public static void SetKorean()
    {
        LoadLanguageFile(2, rsmLanguages);
    }


    public static void LoadLanguageFile(string filePath,Dictionary<string,string> languages)
    {
        // Pairs the two files by position: line i of the key file becomes the key for line i of
        // the text file. Add throws on a duplicate key, and indexing throws if the text file has
        // more lines than the key file.
        languages.Clear();
        string[] messageKey = TxtReadUtil.ReadFromFileInResources(rsm_key_file_path);
        string[] messageLanguage = TxtReadUtil.ReadFromFileInResources(filePath);
        for (int i = 0; i < messageLanguage.Length; i++)
        {
            languages.Add(messageKey[i], messageLanguage[i]);
        }
    }

    //index: 0：文件名(key) 1简体中文 2.英文 3.日文 4.韩文
    public static void LoadLanguageFile(int index, Dictionary<string, string> languages)
    {
        languages.Clear();

        // The table is a CSV under the persistent data path, and UnityUtil adjusts the path before
        // it is read.
        string filePath = UnityEngine.Application.persistentDataPath + "/Cfg/language.csv";
        filePath = UnityUtil.CheckEditorIOSRsPath(filePath);
        string str = AssetUpdate.Util.FileUtil.ReadLocalFile(filePath);

        List<List<string>> strList = CSVReader.parseCSV(str);
        // Column 0 of each row is the key and column index is the text; for example, index 2 picks
        // the English column. Escaped "\n" sequences become real line breaks.
        foreach (List<string> sl in strList)
        {
            //\n符号需要替换
            languages.Add(sl[0], sl[index].Replace("\\n","\n"));
        }
    }

    #region 格式化文本替换   (性能不好，尽量少用)
    public static string GetValue(string key)
    {
        // Any failure, such as a missing key, a malformed pattern or a null argument, returns the
        // key itself, so an untranslated key is shown as-is.
        try
        {
            return SimpleFormat(rsmLanguages[key], 0);
        }
        catch (Exception)
        {
            return key;
        }
    }

    public static string GetValue(string key, object a1)
    {
        try
        {
            // Only slot 0 is filled, and argCount 1 makes any placeholder above {0} throw, which
            // returns the key.
            ObjToStringBuilder(a1, args[0]);
            return SimpleFormat(rsmLanguages[key], 1);
        }
        catch (Exception)
        {
            return key;
        }
    }

    public static string GetValue(string key, object a1, object a2)
    {
        try
        {
            ObjToStringBuilder(a1, args[0]);
            ObjToStringBuilder(a2, args[1]);
            return SimpleFormat(rsmLanguages[key], 2);
        }
        catch (Exception)
        {
            return key;
        }
    }

    private static void ObjToStringBuilder(System.Object obj, StringBuilder sb)
    {
        // Clears the slot first so text from an earlier call does not remain. Ints and longs are
        // appended directly, without first converting them to strings.
        sb.Length = 0;
        if (obj is int)
        {
            sb.Append((int)obj);
        }
        else if (obj is long)
        {
            sb.Append((long)obj);
        }
        else if (obj is StringBuilder)
        {
            sb.Append((StringBuilder)obj);
        }
        else
        {
            // A null obj throws here, and the calling GetValue catches it.
            sb.Append(obj.ToString());
        }
    }

    /// <summary>
    /// Copies the pattern into buffer and replaces each {n} with args[n]. For example, "Lv {0}/{1}"
    /// with args "5" and "9" and argCount 2 gives "Lv 5/9". A doubled "{{" yields one literal
    /// brace, while a lone "}" outside a placeholder is copied unchanged.
    /// </summary>
    private static string SimpleFormat(string pattern, int argCount)
    {
        buffer.Length = 0;

        bool hasLeft = false;
        int index = -1;
        int patternLength = pattern.Length;

        for (int i = 0; i < patternLength; i++)
        {
            char ch = pattern[i];

            if (index < 0)
            {
                if (ch == '{')
                {
                    hasLeft = true;
                    // "{{" is an escape: one brace is written and the second is skipped.
                    if (i + 1 < patternLength && pattern[i + 1] == '{')
                    {
                        buffer.Append(ch);
                        i++;
                    }
                    else
                    {
                        // index 0 means "inside a placeholder"; the digits that follow build the
                        // number.
                        index = 0;
                    }
                }
                else
                {
                    buffer.Append(ch);
                }
            }
            else if (ch == '}')
            {
                if (index >= argCount)
                {
                    throw new Exception("Argument index out of bounds: " + index);
                }

                // Catches "{}", where no digit came between the braces.
                if (pattern[i - 1] == '{')
                {
                    throw new Exception("Missing argument index after a left curly brace");
                }

                if (args[index] == null)
                {
                    buffer.Append("null");
                }
                else
                {
                    buffer.Append(args[index]);
                }

                index = -1;
            }
            else if (ch >= '0' && ch <= '9')
            {
                // Accumulates decimal digits; for "{12}", index goes 0 → 1 → 12.
                index = (index * 10) + (ch - '0');
            }
            else
            {
                throw new Exception("Unexpected '" + ch + "' while parsing argument index");
            }
        }

        // A pattern that ends while still inside a placeholder, such as "a {0", is rejected.
        if (index >= 0)
        {
            throw new Exception("Unmatched braces in the pattern.");
        }

        // If no brace was seen, the original string is returned and no new one is built from
        // buffer.
        return hasLeft ? buffer.ToString() : pattern;
    }
    #endregion
}
