/*
 * Loads the "PkgCfg" CSV into a static array of package rows. After parsing, each row's m_GiftPkg
 * string is turned into a list of type/id item pairs. GetDataById finds a row by binary search, so
 * rows must be in ascending id order. IsContainPrmt then tests whether a row's item list covers a
 * given promotion item, using the trigger or common gift-package tables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using com.golf.proto;

public class PkgCfgData
{
	public const int prmt_newbee_id = 0;
	public const int prmt_idvd_match_fail_id = 1;
	public const int prmt_idvd_unlock_id = 2;
	public const int prmt_tnmt_signup_id = 3;
	public const int prmt_tnmt_qualify_fail_id = 4;
	public const int prmt_tnmt_result_suc_id = 5;
	public const int prmt_common_id = 6;

	public int m_Id;
	public string m_GiftPkg;
	public int m_Queue;

	/// <summary>
	/// Item pairs built from m_GiftPkg by TransformData; the list is rebuilt on each load.
	/// </summary>
	public List<BaseItemData> prmtItemDataList = new List<BaseItemData>();

	public static PkgCfgData[] datas;

	private static int NUM = 7;

	public static void Clear()
	{
		datas = null;
	}

    public static void LoadData()
    {
        Clear();

        try
        {
            string[] txtLines = TxtReadUtil.ReadExternalCSVFileBySplit("PkgCfg");
            if (txtLines == null || txtLines.Length == 0)
            {
                return;
            }

            txtLines[1] = txtLines[1].Replace(",", string.Empty);
            int count = System.Convert.ToInt32(txtLines[1]);
            // Clear has just nulled datas, so the array is always allocated at the file's count
            // here.
            if(datas == null || count != NUM)
            {
                datas = new PkgCfgData[count];
                NUM = count;
            }

            PkgCfgData mould = new PkgCfgData();
            object[] os = ParseData.ParseObjects(mould.GetType(), txtLines, 2, count);
            for (int i = 0; i < os.Length; ++i)
            {
                datas[i] = (PkgCfgData)os[i];
                TransformData(datas[i]);
            }

        }
        catch (Exception e)
        {
            Debug.LogWarning(e);
        }
    }

	private static void TransformData(PkgCfgData pkgCfgData)
	{
		// The list is cleared first, so transforming the same row twice does not duplicate items.
		pkgCfgData.prmtItemDataList.Clear();

		string[] giftPkgStrings = pkgCfgData.m_GiftPkg.Split(new[] { "__" }, StringSplitOptions.RemoveEmptyEntries); // "0_1__0_2__0_3__0_4"
		for (int i = 0; i < giftPkgStrings.Length; i++)
		{
			// Only the first two parts of each entry are read. For example, "3_7" gives type 3 and
			// id 7. A non-numeric part makes int.Parse throw, which LoadData catches.
			string[] strings = giftPkgStrings[i].Split('_');

			BaseItemData baseItemData = new BaseItemData();
			baseItemData.type = int.Parse(strings[0]);
			baseItemData.id = int.Parse(strings[1]);

			pkgCfgData.prmtItemDataList.Add(baseItemData);
		}
	}

	/// <summary>
	/// This is the same ascending-id binary search used by the other tables; it returns null when
	/// the id is absent.
	/// </summary>
	public static PkgCfgData GetDataById(int id)
	{
		int lpos = 0;
		int rpos = datas.Length - 1;
		while (lpos <= rpos)
		{
			int mpos = lpos + (rpos - lpos >> 1);
			if (datas[mpos].m_Id == id)
			{
				return datas[mpos];
			}
			else if (datas[mpos].m_Id > id)
			{
				rpos = mpos - 1;
			}
			else
			{
				lpos = mpos + 1;
			}
		}
		return null;
	}

	/// <summary>
	/// Looks up the promotion's base data in the table chosen by its type. Any other type, or an id
	/// that is not found, returns false.
	/// </summary>
	public bool IsContainPrmt(CCPromotionItem ccPrmtItem)
	{
		PrmtBaseData prmtBaseData = null;
		switch (ccPrmtItem.Type)
		{
			case (int)EnumPmtItemType.TriggerGiftPackage:
				prmtBaseData = TriggerGiftPkgCfgData.GetDataById(ccPrmtItem.Id);
				break;
			case (int)EnumPmtItemType.ComGiftPackage:
				prmtBaseData = ComPmtGiftPkgCfgData.GetDataById(ccPrmtItem.Id);
				break;
		}

		if (prmtBaseData == null)
		{
			return false;
		}

		for (int i = 0; i < prmtItemDataList.Count; i++)
		{
			BaseItemData baseItemData = prmtItemDataList[i];

			// A match needs an item whose type equals the promotion's Type and whose id equals the
			// looked-up base data's m_Type, not the promotion's Id.
			if (ccPrmtItem.Type == baseItemData.type && prmtBaseData.m_Type == baseItemData.id)
			{
				return true;
			}
		}

		return false;
	}
}
