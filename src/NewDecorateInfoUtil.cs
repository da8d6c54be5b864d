/*
 * Maps each decoration part type (head, hair, top, pants, shoes, hat, glasses, socks) to the
 * naming prefixes for its icon atlases, bundle zips and sprites, and loads and unloads the icon
 * atlases, part prefabs, materials and animator controllers used by the dressing system. Icon ids
 * are grouped into packs of consecutive ids. LoadDecorateAssetIcon preloads every pack up to each
 * part's max icon id, while Update_AtlasAndSpriteName loads the atlas for a single id and points a
 * sprite at it. Prefab, material and animator loads each use a newer local hotfix asset when one
 * exists and otherwise load from the decompressed asset bundle. Materials are reference-counted in
 * the shared matRefDict, so each successful LoadDecorateMat must be matched by one
 * UnloadDecorateMat.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemsRecordInfoUtil
{
    /// <summary>
    /// Builds the localization key from the id and returns its localized text; for example id 3
    /// looks up "item_change_behavior_3".
    /// </summary>
    public static string GetBehaviorName(int descId)
    {
        string key = "item_change_behavior_" + descId;
        return I18NUtil.GetValue(key);
    }
}

public class NewDecorateInfoUtil
{
    #region 资源文件夹
    
    //换装的Hotfix路径
    private const string decorate_pfb_hotfix_foler = "decorate__pfb";
    /// <summary>
    /// Hotfix folder names are passed to GetLocalRsHotFixPath when loading and unloading; the
    /// prefab and animator folders go through PrefabFileInfo and the material folder through
    /// MaterialFileInfo.
    /// </summary>
    private const string decorate_mat_hotfix_folder = "decorate__mat";
    //动作控制器的Hotfix路径
    private const string player_anim_hotfix_folder = "player_anim__pfb";        //角色动作

    #endregion


    #region Atlas AB才需要管理

    //头像
    public const int face_icon_pack_unit = 10;
    /// <summary>
    /// Each part has three constants: a pack unit (how many consecutive icon ids share one atlas),
    /// a prefix for the atlas GameObject name and a prefix for the bundle zip name. With a unit of
    /// 10, ids 1-10 form the first pack and 11-20 the second, because the loops below compute each
    /// pack's start id as unit * i + 1.
    /// </summary>
    public const string face_atlas_go_name_pre = "NewFaceIcon___";
    public const string face_icon_zip_name_pre = "new_face_icon___";

    //帽子
    public const int hat_icon_pack_unit = 10;
    public const string hat_atlas_go_name_pre = "NewHatIcon___";
    public const string hat_icon_zip_name_pre = "new_hat_icon___";

    //眼镜
    public const int glasses_icon_pack_unit = 10;
    public const string glasses_atlas_go_name_pre = "NewGlassesIcon___";
    public const string glasses_icon_zip_name_pre = "new_glasses_icon___";

    //上衣
    public const int top_icon_pack_unit = 10;
    public const string top_atlas_go_name_pre = "NewTopIcon___";
    public const string top_icon_zip_name_pre = "new_top_icon___";

    //裤子
    public const int pants_icon_pack_unit = 10;
    public const string pants_atlas_go_name_pre = "NewPantsIcon___";
    public const string pants_icon_zip_name_pre = "new_pants_icon___";

    //鞋子
    public const int shoes_icon_pack_unit = 10;
    public const string shoes_atlas_go_name_pre = "NewShoesIcon___";
    public const string shoes_icon_zip_name_pre = "new_shoes_icon___";

    //袜子
    public const int socks_icon_pack_unit = 10;
    public const string socks_atlas_go_name_pre = "NewSocksIcon___";
    public const string socks_icon_zip_name_pre = "new_socks_icon___";

    //发型
    public const int hair_icon_pack_unit = 10;
    public const string hair_atlas_go_name_pre = "NewHairIcon___";
    public const string hair_icon_zip_name_pre = "new_hair_icon___";



    #endregion

    #region Atlas 核心代码

    //只会播放装扮界面图片资源
    public static void LoadDecorateAssetIcon() 
    {        
        // For each part, the zip name list covers ids from 1 up to the part's max icon id in
        // NewSuitPartsCfgData, and list entry i is paired with the atlas whose first id is unit *
        // i + 1: with unit 10, entry 0 starts at id 1 and entry 2 at id 21. Every pack is loaded
        // under the tag "tag_decorate_icon", the same tag Update_AtlasAndSpriteName uses, and the
        // blocks below repeat this for the other seven part types.
        IList<string> faceZipNameList = UIPackUtil.GetIconAtlasZipNameList_StartWith_1(face_icon_zip_name_pre, NewSuitPartsCfgData.headMaxIconId, face_icon_pack_unit);
        for (int i = 0; i < faceZipNameList.Count; i++) {
            string zipName = faceZipNameList[i];
            string atlasGoName = UIPackUtil.GetIconAtlasGoName_StartWith_1(face_atlas_go_name_pre, face_icon_pack_unit * i + 1, face_icon_pack_unit);
            UIPackUtil.LoadIconAtlas("tag_decorate_icon", zipName, atlasGoName);            
        }

        IList<string> topZipNameList = UIPackUtil.GetIconAtlasZipNameList_StartWith_1(top_icon_zip_name_pre, NewSuitPartsCfgData.topMaxIconId, top_icon_pack_unit);
        for (int i = 0; i < topZipNameList.Count; i++) {
            string zipName = topZipNameList[i];
            string atlasGoName = UIPackUtil.GetIconAtlasGoName_StartWith_1(top_atlas_go_name_pre, top_icon_pack_unit * i + 1, top_icon_pack_unit);
            UIPackUtil.LoadIconAtlas("tag_decorate_icon", zipName, atlasGoName);
        }

        IList<string> hatZipNameList = UIPackUtil.GetIconAtlasZipNameList_StartWith_1(hat_icon_zip_name_pre, NewSuitPartsCfgData.hatMaxIconId, hat_icon_pack_unit);
        for (int i = 0; i < hatZipNameList.Count; i++) {
            string zipName = hatZipNameList[i];
            string atlasGoName = UIPackUtil.GetIconAtlasGoName_StartWith_1(hat_atlas_go_name_pre, hat_icon_pack_unit * i + 1, hat_icon_pack_unit);
            UIPackUtil.LoadIconAtlas("tag_decorate_icon", zipName, atlasGoName);
        }
        
        IList<string> glassesZipNameList = UIPackUtil.GetIconAtlasZipNameList_StartWith_1(glasses_icon_zip_name_pre, NewSuitPartsCfgData.glassesMaxIconId, glasses_icon_pack_unit);
        for (int i = 0; i < glassesZipNameList.Count; i++) {
            string zipName = glassesZipNameList[i];
            string atlasGoName = UIPackUtil.GetIconAtlasGoName_StartWith_1(glasses_atlas_go_name_pre, glasses_icon_pack_unit * i + 1, glasses_icon_pack_unit);
            UIPackUtil.LoadIconAtlas("tag_decorate_icon", zipName, atlasGoName);
        }
        
        IList<string> hairZipNameList = UIPackUtil.GetIconAtlasZipNameList_StartWith_1(hair_icon_zip_name_pre, NewSuitPartsCfgData.hairMaxIconId, hair_icon_pack_unit);
        for (int i = 0; i < hairZipNameList.Count; i++) {
            string zipName = hairZipNameList[i];
            string atlasGoName = UIPackUtil.GetIconAtlasGoName_StartWith_1(hair_atlas_go_name_pre, hair_icon_pack_unit * i + 1, hair_icon_pack_unit);
            UIPackUtil.LoadIconAtlas("tag_decorate_icon", zipName, atlasGoName);
        }

        IList<string> pantZipNameList = UIPackUtil.GetIconAtlasZipNameList_StartWith_1(pants_icon_zip_name_pre, NewSuitPartsCfgData.pantsMaxIconId, pants_icon_pack_unit);
        for (int i = 0; i < pantZipNameList.Count; i++) {
            string zipName = pantZipNameList[i];
            string atlasGoName = UIPackUtil.GetIconAtlasGoName_StartWith_1(pants_atlas_go_name_pre, pants_icon_pack_unit * i + 1, pants_icon_pack_unit);
            UIPackUtil.LoadIconAtlas("tag_decorate_icon", zipName, atlasGoName);
        }
                
        IList<string> shoesZipNameList = UIPackUtil.GetIconAtlasZipNameList_StartWith_1(shoes_icon_zip_name_pre, NewSuitPartsCfgData.shoesMaxIconId, pants_icon_pack_unit);
        for (int i = 0; i < shoesZipNameList.Count; i++) {
            string zipName = shoesZipNameList[i];
            string atlasGoName = UIPackUtil.GetIconAtlasGoName_StartWith_1(shoes_atlas_go_name_pre, pants_icon_pack_unit * i + 1, pants_icon_pack_unit);
            UIPackUtil.LoadIconAtlas("tag_decorate_icon", zipName, atlasGoName);
        }

        IList<string> socksZipNameList = UIPackUtil.GetIconAtlasZipNameList_StartWith_1(socks_icon_zip_name_pre, NewSuitPartsCfgData.socksMaxIconId, socks_icon_pack_unit);
        for (int i = 0; i < socksZipNameList.Count; i++) {
            string zipName = socksZipNameList[i];
            string atlasGoName = UIPackUtil.GetIconAtlasGoName_StartWith_1(socks_atlas_go_name_pre, socks_icon_pack_unit * i + 1, socks_icon_pack_unit);
            UIPackUtil.LoadIconAtlas("tag_decorate_icon", zipName, atlasGoName);
        }
    }

    //统一每个图标资源的命名方式
    public static string GetIconName(int itemType, int iconId) 
    {
        // Gives the sprite name inside an atlas, which is the part's prefix followed by the icon
        // id: HAIR with id 7 gives "hair_icon_7". Types outside the eight decoration parts leave
        // the prefix empty and return an empty string.
        string spriteName = string.Empty;

        //这里仅仅使用来获取到小图的对应名字
        switch ((BasicPartsTypeEnum)itemType) {
            case BasicPartsTypeEnum.HEAD:
                spriteName = "face_icon_";
                break;

            case BasicPartsTypeEnum.HAIR:
                spriteName = "hair_icon_";
                break;

            case BasicPartsTypeEnum.TOP:
                spriteName = "top_icon_";
                break;

            case BasicPartsTypeEnum.PANTS:
                spriteName = "pants_icon_";
                break;

            case BasicPartsTypeEnum.SHOES:
                spriteName = "shoes_icon_";
                break;

            case BasicPartsTypeEnum.HAT:
                spriteName = "hat_icon_";
                break;

            case BasicPartsTypeEnum.GLASSES:
                spriteName = "glasses_icon_";
                break;

            case BasicPartsTypeEnum.SOCKS:
                spriteName = "socks_icon_";
                break;
        }

        if (!string.IsNullOrEmpty(spriteName)) {
            return spriteName + iconId;
        }

        return string.Empty;
    }

    //更新一个Atlas，被动态更新图标的话，都使用这个函数。
    public static void Update_AtlasAndSpriteName(int itemType, UISprite uiSprite, int iconId) 
    {
        // Picks the part's zip prefix, atlas name prefix and pack unit, then loads the atlas for
        // iconId and sets the sprite name from GetIconName, so the atlas and the sprite name come
        // from the same part type.
        string zipNamePre = string.Empty;
        string atlasGoNamePre = string.Empty;
        // -1 marks an unmatched type; together with the empty prefixes it makes the guard below
        // return early.
        int packUnit = -1;

        switch ((BasicPartsTypeEnum)itemType) {
            case BasicPartsTypeEnum.HEAD:
                zipNamePre = face_icon_zip_name_pre;
                atlasGoNamePre = face_atlas_go_name_pre;
                packUnit = face_icon_pack_unit;
                break;

            case BasicPartsTypeEnum.HAIR:
                zipNamePre = hair_icon_zip_name_pre;
                atlasGoNamePre = hair_atlas_go_name_pre;
                packUnit = hair_icon_pack_unit;
                break;

            case BasicPartsTypeEnum.TOP:
                zipNamePre = top_icon_zip_name_pre;
                atlasGoNamePre = top_atlas_go_name_pre;
                packUnit = top_icon_pack_unit;
                break;

            case BasicPartsTypeEnum.PANTS:
                zipNamePre = pants_icon_zip_name_pre;
                atlasGoNamePre = pants_atlas_go_name_pre;
                packUnit = pants_icon_pack_unit;
                break;

            case BasicPartsTypeEnum.SHOES:
                zipNamePre = shoes_icon_zip_name_pre;
                atlasGoNamePre = shoes_atlas_go_name_pre;
                packUnit = shoes_icon_pack_unit;
                break;

            case BasicPartsTypeEnum.HAT:
                zipNamePre = hat_icon_zip_name_pre;
                atlasGoNamePre = hat_atlas_go_name_pre;
                packUnit = hat_icon_pack_unit;
                break;

            case BasicPartsTypeEnum.GLASSES:
                zipNamePre = glasses_icon_zip_name_pre;
                atlasGoNamePre = glasses_atlas_go_name_pre;
                packUnit = glasses_icon_pack_unit;
                break;

            case BasicPartsTypeEnum.SOCKS:
                zipNamePre = socks_icon_zip_name_pre;
                atlasGoNamePre = socks_atlas_go_name_pre;
                packUnit = socks_icon_pack_unit;
                break;
        }

        // Non-decoration types return here, leaving the sprite's current atlas and sprite name
        // unchanged.
        if (string.IsNullOrEmpty(zipNamePre) || string.IsNullOrEmpty(atlasGoNamePre) || packUnit <= 0) {
            return;
        }

        // Unlike the preload loop, these calls pass the icon id itself rather than a pack start
        // id.
        string zipName = UIPackUtil.GetIconAtlasZipName_StartWith_1(zipNamePre, iconId, packUnit);
        string atlasGoName = UIPackUtil.GetIconAtlasGoName_StartWith_1(atlasGoNamePre, iconId, packUnit);

        uiSprite.atlas = UIPackUtil.LoadIconAtlas("tag_decorate_icon", zipName, atlasGoName);
        uiSprite.spriteName = GetIconName(itemType, iconId);
    }

    #endregion



    #region Prefab AB及其相关操作

    //zip资源命名规则
    public static string GetDecorate_PfbZipRsName(string pfbName) 
    {
        // For example "top_5" becomes "top_5__pfb.zip"; this name is both the file checked for a
        // newer hotfix and the key for the bundle's decompress path.
        return pfbName + "__pfb.zip";
    }

    //mat zip资源的命名规则
    public static string GetDecorate_MatZipRsName(string matName) 
    {
        // Material bundles use the "__mat.zip" suffix, so "skin_a" becomes "skin_a__mat.zip".
        return matName + "__mat.zip";
    }

    //获得Prefab资源，可能是本地资源(HotFix)，可能是Prefab的AB资源
    public static GameObject LoadDecoratePfb(string pfbName)
    {
        // The zip name serves two lookups: IsLocalResourceHotFixIsNew decides whether the local
        // hotfix copy is newer, and GetDecompressPath gives the bundle location used otherwise.
        string zipFileValue = GetDecorate_PfbZipRsName(pfbName);
        string decompressPath = AssetUpdate.PrefabFileInfo.GetDecompressPath(zipFileValue);

        string hotfixPathValue = AssetUpdate.PrefabFileInfo.GetLocalRsHotFixPath(decorate_pfb_hotfix_foler);
        //说明找到了。
        if (ResourceInfoUtil.IsLocalResourceHotFixIsNew(zipFileValue)) {
            // The hotfix asset is fetched by prefab name from the hotfix folder under tag
            // "tag_decorate_pfb", the same tag and folder that UnloadDecoratePfb releases.
            GameObject localGo = SingletonDontDestoryUnity<SimpleAssetManager>.Instance.GetLocalAsset<GameObject>
                ("tag_decorate_pfb", hotfixPathValue, pfbName);
            return localGo;
        }

        //实例化一个Pfb
        GameObject goTmp = SingletonDontDestoryUnity<SimpleAssetManager>.Instance.LoadABPfb(decompressPath, pfbName);
        return goTmp;
    }

    //对应上面的Prefab资源，也可能是本地资源，对应的是Resource.Load中加载的资源
    public static void UnloadDecoratePfb(string rsName)
    {
        // Both sources are released because this method receives only the name and cannot tell
        // which one LoadDecoratePfb used; rsName must be the prefab name that was passed to
        // LoadDecoratePfb.
        SingletonDontDestoryUnity<SimpleAssetManager>.Instance.UnloadABPfb(rsName);

        string hotfixPathValue = AssetUpdate.PrefabFileInfo.GetLocalRsHotFixPath(decorate_pfb_hotfix_foler);
        SingletonDontDestoryUnity<SimpleAssetManager>.Instance.UnLoadLocalAsset
            ("tag_decorate_pfb", hotfixPathValue, rsName);
    }

    //获取材质AB资源
    public static Material LoadDecorateMat(string matName)
    {
        // Makes the same hotfix-or-bundle choice as LoadDecoratePfb, but uses MaterialFileInfo
        // paths and the tag "tag_decorate_mat".
        string zipFileValue = GetDecorate_MatZipRsName(matName);
        string decompressPath = AssetUpdate.MaterialFileInfo.GetDecompressPath(zipFileValue);

        string hotfixPathValue = AssetUpdate.MaterialFileInfo.GetLocalRsHotFixPath(decorate_mat_hotfix_folder);
        //说明找到了。
        Material mat = null;
        if (ResourceInfoUtil.IsLocalResourceHotFixIsNew(zipFileValue)) {
            mat = SingletonDontDestoryUnity<SimpleAssetManager>.Instance.GetLocalAsset<Material>
                ("tag_decorate_mat", hotfixPathValue, matName);
        }
        else {
            mat = SingletonDontDestoryUnity<SimpleAssetManager>.Instance.LoadABMaterial(decompressPath, matName);
        }

        //记录此材质的所使用次数。
        if (mat != null) {
            // Only successful loads are counted: the first load sets 1 and each further load of
            // the same name adds 1, so three loads leave a count of 3. A null result is logged and
            // not counted, so a later unload of that name only logs an error.
            if (matRefDict.ContainsKey(matName)) {
                int newTimes = matRefDict[matName] + 1;
                matRefDict[matName] = newTimes;
            }
            else {
                matRefDict.Add(matName, 1);
            }
        }
        else {
            Debug.LogError("Load Material Null = " + matName);
        }

        return mat;
    }

    //在这之前需要Destroy对应的Go或当前场景中变换，要么就是组装好的玩家，自然不存在Material相关使用了。
    //材质可以多个物体使用，因此需要计数
    public static IDictionary<string, int> matRefDict = new Dictionary<string, int>();    
    /// <summary>
    /// Decrements the shared count in matRefDict and releases the material from both the bundle and
    /// the hotfix cache only when the count reaches zero. With a count of 3, two calls lower it to
    /// 1 and the third removes the entry and unloads. A name that was never counted is logged and
    /// nothing is unloaded.
    /// </summary>
    public static void UnloadDecorateMat(string matName)
    {
        bool canUnload = false;
        if (matRefDict.ContainsKey(matName)) {
            int times = matRefDict[matName];

            //只有使用次数为1时，才可以Unload。
            times -= 1;
            if (times <= 0) {
                canUnload = true;
                matRefDict.Remove(matName);
            }
            else {
                matRefDict[matName] = times;
                canUnload = false;
            }
        }
        else {
            Debug.LogError("[UnloadDecorateMat]: matRefDict No Contain " + matName);
        }

        if (canUnload) {
            // The entry is already removed at this point, so a later LoadDecorateMat of the same
            // name starts counting from 1 again.
            SingletonDontDestoryUnity<SimpleAssetManager>.Instance.UnloadABMaterial(matName, true);

            string hotfixPathValue = AssetUpdate.MaterialFileInfo.GetLocalRsHotFixPath(decorate_mat_hotfix_folder);
            SingletonDontDestoryUnity<SimpleAssetManager>.Instance.UnLoadLocalAsset
                ("tag_decorate_mat", hotfixPathValue, matName);
        }
    }
    #endregion

    #region 人物Animator相关资源
    //动作控制器
    public static RuntimeAnimatorController LoadPlayerAnimatorController(int animId)
    {
        // The animator id builds both the asset name and its zip: id 2 gives "player_anim_ctr_2"
        // inside "player_anim_ctr_2__pfb.zip", which is resolved through the prefab file paths.
        string rsName = "player_anim_ctr_" + animId;
        string zipName = rsName + "__pfb.zip";
        string decompressPath = AssetUpdate.PrefabFileInfo.GetDecompressPath(zipName);

        string hotfixPathValue = AssetUpdate.PrefabFileInfo.GetLocalRsHotFixPath(player_anim_hotfix_folder);
        //说明找到了。
        if (ResourceInfoUtil.IsLocalResourceHotFixIsNew(zipName)) {
            Object resObj = SingletonDontDestoryUnity<SimpleAssetManager>.Instance.GetLocalAsset(
                "tag_player_anim", hotfixPathValue, rsName);
            // The hotfix asset is returned as an instantiated copy of the loaded object; the
            // bundle branch returns whatever LoadAB_AnimatorController gives.
            return (RuntimeAnimatorController)GameObject.Instantiate(resObj);
        }

        return SingletonDontDestoryUnity<SimpleAssetManager>.Instance.LoadAB_AnimatorController(decompressPath, rsName);
    }

    #endregion



    #region 该装扮系统所有可能用到的静态信息

    //获取到某个玩家一个部件下的某个Model Id对应的资源名字
    public static string GetSkeletonRsName(int playerId)
    {
        // Player id 4 gives "player_4__skeleton".
        return "player_" + playerId + "__skeleton";
    }


    //获取一个给定Head得到可能的Player Go的名字
    public static string GetPlayerGoNameByHead(NewSuitPartsCfgData headPartCfgData)
    {
        // Takes the head's model resource name and returns the text before the first "__"; for
        // example "player_4__head_1" gives "player_4". Leading separators are skipped by
        // RemoveEmptyEntries, and an empty value yields no segments, so indexing [0] throws.
        int validModelId = headPartCfgData.GetValidModelId();
        string modelRsValue = headPartCfgData.GetModelRsValue(validModelId);
        string[] splitStrArr = modelRsValue.Split(new string[] { "__" }, System.StringSplitOptions.RemoveEmptyEntries);
        return splitStrArr[0];
    }

    //指定类型的装扮物品，必须要有一个
    public static bool IsPartMustHasOne(int itemType)
    {
        // Head, hair, top, pants and shoes are required slots; hat, glasses, socks and any
        // non-decoration type return false.
        switch ((BasicPartsTypeEnum)itemType)
        {
            case BasicPartsTypeEnum.HEAD:
            case BasicPartsTypeEnum.HAIR:
            case BasicPartsTypeEnum.TOP:
            case BasicPartsTypeEnum.PANTS:
            case BasicPartsTypeEnum.SHOES:
                {
                    return true;
                }
            default:
                {
                    return false;
                }
        }
    }

    //判断一个类型是否为装扮类型。
    public static bool IsDecorateType(int itemType)
    {
        // True for exactly the eight part types that GetIconName and Update_AtlasAndSpriteName
        // handle.
        switch ((BasicPartsTypeEnum)itemType) {
            case BasicPartsTypeEnum.HEAD:
            case BasicPartsTypeEnum.TOP:
            case BasicPartsTypeEnum.HAT:
            case BasicPartsTypeEnum.GLASSES:
            case BasicPartsTypeEnum.HAIR:
            case BasicPartsTypeEnum.PANTS:
            case BasicPartsTypeEnum.SHOES:
            case BasicPartsTypeEnum.SOCKS:
                return true;

            default:
                return false;
        }
    }

    public static string GetDecorateTagName(int itemType)
    {
        // Returns the localized tab label for a part type; the shoe key is the singular
        // "tag_shoe_name_new". Unmatched types get the fixed text "Unknow", which is not
        // localized.
        switch ((BasicPartsTypeEnum)itemType){
            case BasicPartsTypeEnum.HEAD:
                return I18NUtil.GetValue("tag_head_name_new");

            case BasicPartsTypeEnum.TOP:
                return I18NUtil.GetValue("tag_top_name_new");

            case BasicPartsTypeEnum.HAT:
                return I18NUtil.GetValue("tag_hat_name_new");

            case BasicPartsTypeEnum.GLASSES:
                return I18NUtil.GetValue("tag_glasses_name_new");

            case BasicPartsTypeEnum.HAIR:
                return I18NUtil.GetValue("tag_hair_name_new");

            case BasicPartsTypeEnum.PANTS:
                return I18NUtil.GetValue("tag_pants_name_new");

            case BasicPartsTypeEnum.SHOES:
                return I18NUtil.GetValue("tag_shoe_name_new");

            case BasicPartsTypeEnum.SOCKS:
                return I18NUtil.GetValue("tag_socks_name_new");

            default:
                return "Unknow";
        }
    }

    #endregion
}
