// Stand-in for the game server's reading of a config table (one of src/Cfg): rows by their key column.
using System.Collections.Generic;
using System.IO;
using com.golf.proto;

public class ServerTable
{
    readonly Dictionary<string, int> columns = new Dictionary<string, int>();
    readonly Dictionary<string, string[]> rows = new Dictionary<string, string[]>();

    // Line 1 names the columns, line 2 holds the row count, the rows follow.
    public ServerTable(string path, string keyColumn)
    {
        string[] lines = File.ReadAllLines(path);
        string[] names = lines[0].Split(',');
        for (int i = 0; i < names.Length; i++)
        {
            columns[names[i]] = i;
        }
        for (int i = 2; i < lines.Length; i++)
        {
            string[] f = lines[i].Split(',');
            rows[f[columns[keyColumn]]] = f;
        }
    }

    public bool Has(int key)
    {
        return rows.ContainsKey(key.ToString());
    }

    public string Get(int key, string column)
    {
        return rows[key.ToString()][columns[column]];
    }

    public int GetInt(int key, string column)
    {
        return int.Parse(Get(key, column));
    }

    public List<CCItem> GetItems(int key, string column)
    {
        return ParseItems(Get(key, column));
    }

    // "type_id_num" items joined by "__", as the game reads them.
    public static List<CCItem> ParseItems(string cell)
    {
        return CSVParseUtil.GetItemList(cell).ConvertAll(d => CCItem.CreateBuilder().SetType(d.type).SetId(d.id).SetNum(d.num).Build());
    }
}
