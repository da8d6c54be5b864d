/*
 * Maps icon ids to the fixed-size packs their atlases are grouped into, and loads one pack's
 * atlas. Ids are bucketed into packs by ceiling division by icon_pack_unit, and each pack is named
 * by its first and last id. The _StartWith_1 methods treat ids as starting at 1 and the
 * _StartWith_0 ones as starting at 0. LoadIconAtlas takes a zip name and an atlas object name and
 * fetches the atlas from a local hotfix copy or from an asset bundle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssetUpdate;

/*
 * 所有与UI打包相关的工具类
 */
public class UIPackUtil
{
	/// <summary>
	/// Finds the 1-based pack holding iconId by ceiling division and names it by its first and last
	/// id. For example, iconId 25 with unit 10 gives pack 3 and prefix + "21_30", and iconId 30
	/// also gives pack 3. icon_pack_unit must be nonzero, and iconId 0 yields pack 0 and "-9_0".
	/// </summary>
	public static string GetIconAtlasGoName_StartWith_1(string atlasGoNamePre, int iconId, int icon_pack_unit)
	{
		int tempPackIndex = 1;
		if(iconId % icon_pack_unit == 0)
		{
			tempPackIndex = iconId / icon_pack_unit;
		}
		else
		{
			tempPackIndex = iconId / icon_pack_unit + 1;
		}
		
		int lastIconId = (tempPackIndex) * icon_pack_unit;
		int firstIconId = lastIconId - icon_pack_unit + 1;
		
		string iconAtlasGoName = atlasGoNamePre + firstIconId + "_" + lastIconId;
		return iconAtlasGoName;
	}

	/// <summary>
	/// Uses the same bucketing as GetIconAtlasGoName_StartWith_1 and appends "__atlas.zip".
	/// </summary>
	public static string GetIconAtlasZipName_StartWith_1(string zipNamePre, int iconId, int icon_pack_unit)
	{
		int tempPackIndex = 1;
		if(iconId % icon_pack_unit == 0)
		{
			tempPackIndex = iconId / icon_pack_unit;
		}
		else
		{
			tempPackIndex = iconId / icon_pack_unit + 1;
		}
		
		int lastIconId = (tempPackIndex) * icon_pack_unit;
		int firstIconId = lastIconId - icon_pack_unit + 1;
		
		string iconAtlasZipName = zipNamePre + firstIconId + "_" + lastIconId + "__atlas.zip";
		return iconAtlasZipName;
	}
	
	public static string GetIconAtlasZipName_StartWith_0(string zipNamePre, int iconId, int icon_pack_unit)
	{
		int tempPackIndex = 1;
		
		// Shifting the id to 1-based lets the same ceiling division apply. For example, iconId 9
		// with unit 10 gives pack 1, named "0_9__atlas.zip", and iconId 10 gives
		// "10_19__atlas.zip".
		int tempCompareIndex = iconId + 1;
		
		if(tempCompareIndex % icon_pack_unit == 0)
		{
			tempPackIndex = tempCompareIndex / icon_pack_unit;
		}
		else
		{
			tempPackIndex = tempCompareIndex / icon_pack_unit + 1;
		}
		
		int lastIconId = (tempPackIndex) * icon_pack_unit - 1;
		int firstIconId = lastIconId - icon_pack_unit + 1;
		
		string iconAtlasZipName = zipNamePre + firstIconId + "_" + lastIconId + "__atlas.zip";
		return iconAtlasZipName;
	}

	public static IList<string> GetIconAtlasZipNameList_StartWith_1(string zipNamePre, int maxIconId, int icon_pack_unit)
	{
		IList<string> mList = new List<string>();
		
		if(maxIconId < 1)
		{
			return mList;
		}
		
		int tempPackIndex = 1;
		if(maxIconId % icon_pack_unit == 0)
		{
			tempPackIndex = maxIconId / icon_pack_unit;
		}
		else
		{
			tempPackIndex = maxIconId / icon_pack_unit + 1;
		}

		// Produces one name per pack, from the first pack to the one holding maxIconId. For
		// example, maxIconId 25 with unit 10 lists 1_10, 11_20 and 21_30.
		for(int i = 1;i <= tempPackIndex; i++)
		{
			int lastIconId = i * icon_pack_unit;
			int firstIconId = lastIconId - icon_pack_unit + 1;
			string iconAtlasZipName = zipNamePre + firstIconId + "_" + lastIconId + "__atlas.zip";
			
			mList.Add(iconAtlasZipName);
		}

		return mList;
	}

	public static IList<string> GetIconAtlasZipNameList_StartWith_0(string zipNamePre, int maxIconId, int icon_pack_unit)
	{
		IList<string> mList = new List<string>();
		
		if(maxIconId < 0)
		{
			return mList;
		}

		int tempPackIndex = 1;		
		
		int compareIndex = maxIconId + 1;
		if(compareIndex % icon_pack_unit == 0)
		{
			tempPackIndex = compareIndex / icon_pack_unit;
		}
		else
		{
			tempPackIndex = compareIndex / icon_pack_unit + 1;
		}
		
		// Pack i covers ids (i-1)*unit to i*unit-1, so maxIconId 0 still yields the single pack
		// "0_(unit-1)".
		for(int i = 1;i <= tempPackIndex; i++)
		{
			int lastIconId = i * icon_pack_unit - 1;
			int firstIconId = lastIconId - icon_pack_unit + 1;
			string iconAtlasZipName = zipNamePre + firstIconId + "_" + lastIconId + "__atlas.zip";
			
			mList.Add(iconAtlasZipName);
		}
		
		return mList;
	}
	
	public static UIAtlas LoadIconAtlas(string resourceInfoTag, string zipName, string iconAtlasGoName)
	{
		// Both paths come from zipName. The hotfix copy is used only when ResourceInfoUtil reports
		// it as new; otherwise the atlas is loaded from the decompressed bundle path.
		string tempDecompressPath = AtlasFileInfo.GetDecompressPath(zipName);
		string local_path = AtlasFileInfo.GetLocalRsHotFixPath(zipName);
		bool tempExist = ResourceInfoUtil.IsLocalResourceHotFixIsNew(zipName);
		
		if(tempExist)
		{
			return SingletonDontDestoryUnity<SimpleAssetManager>.Instance.GetLocalAsset<UIAtlas>(resourceInfoTag, local_path, iconAtlasGoName);
		}
		return SingletonDontDestoryUnity<SimpleAssetManager>.Instance.LoadABAtlas(tempDecompressPath, iconAtlasGoName);
	}
}
