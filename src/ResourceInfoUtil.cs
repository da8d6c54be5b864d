using AssetUpdate;

public class ResourceInfoUtil
{
    /// <summary>
    /// True while the downloaded resource list names no newer copy of the resource, so the copy
    /// shipped under HotFix is the one to use.
    /// </summary>
    public static bool IsLocalResourceHotFixIsNew(string rsName)
    {
        RsInfoCfgFileInfo rsInfo = new RsInfoCfgFileInfo();
        rsInfo.Name = ResourcesCtr.rs_info_cfg_name;
        foreach (string line in AssetUpdate.Util.FileUtil.ReadLocalFile(rsInfo.LocalPath).Split('\n'))
        {
            if (line.StartsWith(rsName + ","))
            {
                return false;
            }
        }
        return true;
    }
}
