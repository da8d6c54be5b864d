using com.golf.proto;

/// <summary>
/// The player's outfits as the server last sent them; before any arrive the player wears the
/// default outfit.
/// </summary>
public class DecorateInfo
{
    private static CCSuitDataLocal suitData;

    public static void SyncSuitData(CCSuitData pSuitData)
    {
        suitData = new CCSuitDataLocal(pSuitData);
    }

    /// <summary>
    /// The id of the worn outfit's part of that type; -1 when it has none.
    /// </summary>
    public static int GetCurSuitPartId(int partType)
    {
        for (int i = 0; suitData != null && i < suitData.SuitsList.Count; i++)
        {
            CCSuitItemLocal suit = suitData.SuitsList[i];
            for (int m = 0; suit.Id == suitData.CurId && m < suit.PartsList.Count; m++)
            {
                if (suit.PartsList[m].Type == partType)
                {
                    return suit.PartsList[m].Id;
                }
            }
        }
        return -1;
    }

    //是否所有套装都是默认套装
    public static bool IsAllDefaultSuit()
    {
        if (suitData == null)
        {
            return true;
        }
        for (int i = 0; i < suitData.SuitsList.Count; i++)
        {
            if (!suitData.SuitsList[i].IsDefaultSuit())
            {
                return false;
            }
        }
        return true;
    }
}
