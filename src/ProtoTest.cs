/*
 * Builds fake history-rank and best-history-rank messages for testing honor cups.
 * GenHistoryRankStatus fills fixed lists stamped with the current time. GenBestHistoryRankStatus
 * reads counts from HonorCupCfgData through the static honorCupDisplayLevel, which
 * Inc_HonorCupDisplayLevel cycles. While that level is negative every count is 0.
 */
using com.golf.proto;
using UnityEngine;

public class ProtoTest
{
    /// <summary>
    /// Cycles -1, 0, 1, 2, 3 and then back to -1 through Inc_HonorCupDisplayLevel. A non-negative
    /// value is used as the index into a config entry's unlockLevelList.
    /// </summary>
    public static int honorCupDisplayLevel = -1;


    public static CCHistoryRankStatus GenHistoryRankStatus()
    {
        CCHistoryRankStatus.Builder status = CCHistoryRankStatus.CreateBuilder();
        // Adds eight world items covering levels 0 to 3 twice. Start and end each read the current
        // time separately, and every item has rank 0.
        status.WorldLdbdItemsList.Add(GenWorldLdbdHistoryRankItem(MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 0));
        status.WorldLdbdItemsList.Add(GenWorldLdbdHistoryRankItem(MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 1));
        status.WorldLdbdItemsList.Add(GenWorldLdbdHistoryRankItem(MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 2));
        status.WorldLdbdItemsList.Add(GenWorldLdbdHistoryRankItem(MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 3));
        status.WorldLdbdItemsList.Add(GenWorldLdbdHistoryRankItem(MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 0));
        status.WorldLdbdItemsList.Add(GenWorldLdbdHistoryRankItem(MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 1));
        status.WorldLdbdItemsList.Add(GenWorldLdbdHistoryRankItem(MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 2));
        status.WorldLdbdItemsList.Add(GenWorldLdbdHistoryRankItem(MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 3));

        // Adds eight tournament items, levels 0 to 3 for grade 0 and then for grade 1.
        status.TnmtItemsList.Add(GenTnmtHistoryRankItem(0, MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 0));
        status.TnmtItemsList.Add(GenTnmtHistoryRankItem(0, MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 1));
        status.TnmtItemsList.Add(GenTnmtHistoryRankItem(0, MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 2));
        status.TnmtItemsList.Add(GenTnmtHistoryRankItem(0, MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 3));

        status.TnmtItemsList.Add(GenTnmtHistoryRankItem(1, MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 0));
        status.TnmtItemsList.Add(GenTnmtHistoryRankItem(1, MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 1));
        status.TnmtItemsList.Add(GenTnmtHistoryRankItem(1, MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 2));
        status.TnmtItemsList.Add(GenTnmtHistoryRankItem(1, MyTimeUtil.CurrentTimeMillis(), MyTimeUtil.CurrentTimeMillis(), 3));

        return status.Build();
    }

    private static CCWorldLdbdHistoryRankItem GenWorldLdbdHistoryRankItem(long st, long et, int level)
    {
        CCWorldLdbdHistoryRankItem item = CCWorldLdbdHistoryRankItem.CreateBuilder()
            .SetRank(0)
            .SetSt(st)
            .SetEt(et)
            .SetLevel(level)
            .Build();
        return item;
    }

    private static CCTnmtHistoryRankItem GenTnmtHistoryRankItem(int grade, long st, long et, int level)
    {
        CCTnmtHistoryRankItem item = CCTnmtHistoryRankItem.CreateBuilder()
             .SetGrade(grade)
            .SetRank(0)
            .SetSt(st)
            .SetEt(et)
            .SetLevel(level)
            .Build();
        return item;
    }
    public static void Inc_HonorCupDisplayLevel()
    {
        honorCupDisplayLevel++;
        // After 3 the level wraps to -1. Each fifth call therefore returns to the state where
        // every count is 0.
        if (honorCupDisplayLevel >= 4)
        {
            honorCupDisplayLevel = -1;
        }
    }

    public static int GetWorldHonorCnt(int level)
    {
        if (honorCupDisplayLevel < 0)
        {
            return 0;
        }
        // Example: with honorCupDisplayLevel 2, the count for world level 1 is
        // GetWorldData(1).unlockLevelList[2].
        return HonorCupCfgData.GetWorldData(level).unlockLevelList[honorCupDisplayLevel];
    }

    public static int GetTnmtHonorCnt(int grade, int level)
    {
        if (honorCupDisplayLevel < 0)
        {
            return 0;
        }
        // Looks up the config entry by grade and level, then reads the entry at the current
        // display index.
        return HonorCupCfgData.GetTnmtData(grade, level).unlockLevelList[honorCupDisplayLevel];
    }

    public static CCBestHistoryRankStatus GenBestHistoryRankStatus()
    {
        CCBestHistoryRankStatus.Builder bestStatus = CCBestHistoryRankStatus.CreateBuilder();
        // Adds one world best item for each level 0 to 3, each holding that level's count.
        bestStatus.WorldLdbdItemsList.Add(CCWoldLdbdBestHistoryRankItem.CreateBuilder()
            .SetLevel(0)
            .SetCnt(GetWorldHonorCnt(0))
            .Build());
        bestStatus.WorldLdbdItemsList.Add(CCWoldLdbdBestHistoryRankItem.CreateBuilder()
             .SetLevel(1)
            .SetCnt(GetWorldHonorCnt(1))
            .Build());
        bestStatus.WorldLdbdItemsList.Add(CCWoldLdbdBestHistoryRankItem.CreateBuilder()
             .SetLevel(2)
            .SetCnt(GetWorldHonorCnt(2))
            .Build());
        bestStatus.WorldLdbdItemsList.Add(CCWoldLdbdBestHistoryRankItem.CreateBuilder()
             .SetLevel(3)
            .SetCnt(GetWorldHonorCnt(3))
            .Build());

        // Builds one tournament item per level 0 to 3. The four counts are read for grades 0, 1, 2
        // and 3, in that order.
        bestStatus.TnmtItemsList.Add(GenTnmtBestHistoryRankItem(0, GetTnmtHonorCnt(0, 0), GetTnmtHonorCnt(1, 0), GetTnmtHonorCnt(2, 0), GetTnmtHonorCnt(3, 0)));
        bestStatus.TnmtItemsList.Add(GenTnmtBestHistoryRankItem(1, GetTnmtHonorCnt(0, 1), GetTnmtHonorCnt(1, 1), GetTnmtHonorCnt(2, 1), GetTnmtHonorCnt(3, 1)));
        bestStatus.TnmtItemsList.Add(GenTnmtBestHistoryRankItem(2, GetTnmtHonorCnt(0, 2), GetTnmtHonorCnt(1, 2), GetTnmtHonorCnt(2, 2), GetTnmtHonorCnt(3, 2)));
        bestStatus.TnmtItemsList.Add(GenTnmtBestHistoryRankItem(3, GetTnmtHonorCnt(0, 3), GetTnmtHonorCnt(1, 3), GetTnmtHonorCnt(2, 3), GetTnmtHonorCnt(3, 3)));
        return bestStatus.Build();
    }
    /// <summary>
    /// The four counts are added to GradeCntsList in argument order, so list index i holds grade
    /// i's count.
    /// </summary>
    private static CCTnmtBestHistoryRankItem GenTnmtBestHistoryRankItem(int level, int gradeOneTime, int gradeTwoTime, int gradeThreeTime, int gradeFourTime)
    {
        CCTnmtBestHistoryRankItem.Builder item = CCTnmtBestHistoryRankItem.CreateBuilder();
        item.SetLevel(level);
        item.GradeCntsList.Add(gradeOneTime);
        item.GradeCntsList.Add(gradeTwoTime);
        item.GradeCntsList.Add(gradeThreeTime);
        item.GradeCntsList.Add(gradeFourTime);
        return item.Build();
    }

}
