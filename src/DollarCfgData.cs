/*
 * Loads the DollarCfg table and links each SKU to the item it buys. TransformData builds
 * purchaseItemData only for rows whose m_Used is 1. Every lookup checks m_Used == 1 before reading
 * that field, because other rows leave it null. getSkuByPurchaseItem and getPurchaseItemBySku scan
 * in table order, while getSkuArray joins the used SKUs into one string.
 */
using UnityEngine;
using System;

public class DollarCfgData
{
    // Total record number
    private static int NUM = 128;

    // Id: id
    public int m_Id;
    // Sku: 在googleplay上显示的sku
    public string m_Sku;
    // UISku: 在ui上显示的sku
    public string m_UISku;
    // AdFree: 去广告
    public int m_AdFree;
    // Used: 是否已经使用
    public int m_Used;
    // UseDes: 使用中的备注
    public string m_UseDes;
    // PurchaseItem: 购买到的物品
    public string m_PurchaseItem;
    /// <summary>
    /// Null unless m_Used is 1, in which case it holds the type, id and num parsed from
    /// m_PurchaseItem.
    /// </summary>
    public BaseItemData purchaseItemData;

    // Data array
    public static DollarCfgData[] datas;

    public static void Clear()
    {
        datas = null;
    }

    // Load data from source file
	public static void LoadData()
    {
        // Clear nulls datas, so the allocation below always happens.
        Clear();
        try
        {
            string[] data;
		    data = TxtReadUtil.ReadExternalCSVFileBySplit("DollarCfg");
            if (data == null || data.Length == 0)
            {
                return;
            }
            // The commas are removed from the count entry before Convert.ToInt32.
            data[1] = data[1].Replace(",", string.Empty);
            int num = Convert.ToInt32(data[1]);
            if (datas == null || num != NUM)
            {
                datas = new DollarCfgData[num];
                NUM = num;
            }
            DollarCfgData tempData = new DollarCfgData();

            object[] objs = ParseData.ParseObjects(tempData.GetType(), data, 2, num);

            for (int i = 0; i < objs.Length; ++i)
            {
                datas[i] = (DollarCfgData)objs[i];
                TransformData(datas[i]);
            }
        }
        catch (Exception e)
        {
            // A malformed m_PurchaseItem on a used row throws, and the load stops here with a
            // warning.
            Debug.LogWarning(e);
        }
	}

    // Get specified data by id
    public static DollarCfgData GetDataById(int id)
    {
        // Binary search over rows sorted by ascending m_Id. It returns null when the id is absent.
        int left = 0;
        int right = datas.Length - 1;

        while (left <= right)
        {
            int middle = left + ((right - left) >> 1);
            if (datas[middle].m_Id == id)
            {
                return datas[middle];
            }
            else if (datas[middle].m_Id > id)
            {
                right = middle - 1;
            }
            else
            {
                left = middle + 1;
            }
        }

        return null;
    }

    protected static void TransformData(DollarCfgData data)
    {
        if (data.m_Used == 1)
        {
            // m_PurchaseItem has the form type_id_num, so "3_20_100" gives type 3, id 20, num 100.
            string[] infoArray = data.m_PurchaseItem.Split('_');
            data.purchaseItemData = new BaseItemData();
            data.purchaseItemData.type = int.Parse(infoArray[0]);
            data.purchaseItemData.id = int.Parse(infoArray[1]);
            data.purchaseItemData.num = int.Parse(infoArray[2]);
        }
    }

    public static string getSkuByPurchaseItem(int type, int id)
    {
        // Stays an empty string when no used row matches both type and id; num is not compared.
        string result = string.Empty;
        for (int i = 0; i < datas.Length; ++i)
        {
            if (datas[i].m_Used == 1)
            {
                bool isEqual = datas[i].purchaseItemData.type == type && datas[i].purchaseItemData.id == id;
                if (isEqual)
                {
                    // The first match in table order wins.
                    result = datas[i].m_Sku;
                    break;
                }
            }
        }
        return result;
    }

    public static string getSkuArray()
    {
        // Given used rows with SKUs a and b and an unused row between them, the result is "a#b".
        string result = string.Empty;
        for (int i = 0; i < datas.Length; ++i)
        {
            if (datas[i].m_Used == 1)
            {
                // "#" goes between used SKUs only; after the last used row it would add an empty SKU.
                if (result.Length > 0)
                {
                    result += "#";
                }
                result += datas[i].m_Sku;
            }
        }
        return result;
    }

    public static BaseItemData getPurchaseItemBySku(string sku)
    {
        // Uses exact, case-sensitive string equality. Returns the item of the first matching used
        // row, or null if none match.
        for (int i = 0; i < datas.Length; ++i)
        {
            if (datas[i].m_Used == 1)
            {
                bool isSame = datas[i].m_Sku == sku;
                if (isSame)
                {
                    return datas[i].purchaseItemData;
                }
            }
        }
        return null;
    }

}
