/*
 * Turns config cell strings into item lists, vectors and int lists, splitting on underscores.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class CSVParseUtil
{
    //"type_id_num__type_id_num"，空串得空列表
    public static List<BaseItemData> GetItemList(string str)
    {
        List<BaseItemData> list = new List<BaseItemData>();
        string[] items = str.Split(new string[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < items.Length; ++i)
        {
            string[] parts = items[i].Split('_');
            BaseItemData data = new BaseItemData();
            // Each item needs three numeric parts; anything else makes int.Parse or the index
            // throw.
            data.type = int.Parse(parts[0]);
            data.id = int.Parse(parts[1]);
            data.num = int.Parse(parts[2]);
            list.Add(data);
        }
        return list;
    }

    //"x_y_z"
    public static Vector3 ParseVec3(string str)
    {
        string[] parts = str.Split('_');
        // The invariant culture makes "1.5_0_2" parse the same whatever the device's locale.
        return new Vector3(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture));
    }

    //"a_b_c"，空串得空列表
    public static IList<int> parseIntList(string str)
    {
        List<int> list = new List<int>();
        // Empty pieces are skipped, so "1__2" gives [1, 2].
        string[] parts = str.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < parts.Length; ++i)
        {
            list.Add(int.Parse(parts[i]));
        }
        return list;
    }
}
