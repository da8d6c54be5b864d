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
