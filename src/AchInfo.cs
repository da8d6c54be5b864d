using System.Collections.Generic;
using com.golf.proto;

/// <summary>
/// Achievement progress as the server reports it; each report worth showing queues a top toast,
/// and the progress seen is saved so the same step is not shown again.
/// </summary>
public class AchInfo
{
    static BetterList<CCAchState> achTipList = new BetterList<CCAchState>();

    public static void SyncAchStates(IList<CCAchState> achStateList)
    {
        achTipList.Clear();
        AchData achData = GameData.Instance().achData;
        for (int i = 0; i < achStateList.Count; i++)
        {
            if (AchInfoUtil.IsToDisplay(achStateList[i]))
            {
                achTipList.Add(achStateList[i]);
            }
            achData.UpdateAchPrgrs(achStateList[i].Id, achStateList[i].Progress);
        }
        achData.SaveWithFlush();
        TopPopTipUI.AddAchTip(achTipList);
    }
}
