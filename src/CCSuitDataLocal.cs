/*
 * Converts golf suit data between protobuf messages and plain local objects, and tests a suit
 * against two fixed default outfits. CCSuitDataLocal copies a received CCSuitData, building one
 * CCSuitItemLocal per suit, and each of those builds one CCSuitPartItemLocal per part.
 * Gen_CCSuitItem goes the other way and turns a local suit back into an immutable protobuf message
 * through its builder. The default checks look only at the part list: each part's type and id must
 * match one fixed table.
 */
using System.Collections.Generic;
public class CCSuitDataLocal
{
    public int CurId;
    public IList<CCSuitItemLocal> SuitsList = new List<CCSuitItemLocal>();

    /// <summary>
    /// Copies the current id, then each suit in message order, so SuitsList indexes match the
    /// message's suit indexes.
    /// </summary>
    public CCSuitDataLocal(com.golf.proto.CCSuitData suitData)
    {
        CurId = suitData.CurId;
        for (var i = 0; i < suitData.SuitsCount; ++i)
        {
            SuitsList.Add(new CCSuitItemLocal(suitData.GetSuits(i)));
        }
    }
}

public class CCSuitItemLocal
{
    public int Id;
    public int Sex;
    public IList<CCSuitPartItemLocal> PartsList = new List<CCSuitPartItemLocal>();

    /// <summary>
    /// Leaves the suit with id 0, sex 0 and an empty part list.
    /// </summary>
    public CCSuitItemLocal()
    { }
    public CCSuitItemLocal(com.golf.proto.CCSuitItem suitItem)
    {
        Id = suitItem.Id;
        Sex = suitItem.Sex;
        for (var i = 0; i < suitItem.PartsCount; ++i)
        {
            PartsList.Add(new CCSuitPartItemLocal(suitItem.GetParts(i)));
        }
    }
    /// <summary>
    /// Parts are added to the builder in list order, and Build() then returns the finished message.
    /// </summary>
    static public com.golf.proto.CCSuitItem Gen_CCSuitItem(CCSuitItemLocal suitItemLocal)
    {
        var suitItem = com.golf.proto.CCSuitItem.CreateBuilder();
        suitItem.SetId(suitItemLocal.Id);
        suitItem.SetSex(suitItemLocal.Sex);
        for (var i = 0; i < suitItemLocal.PartsList.Count; ++i)
        {
            var part = suitItemLocal.PartsList[i];
            var partItem = CCSuitPartItemLocal.Gen_CCSuitPartItem(part);
            suitItem.PartsList.Add(partItem);
        }
        return suitItem.Build();
    }

    /// <summary>
    /// Writes one line per part, as type, id and count, through Unity's error log.
    /// </summary>
    public void DebugPrint()
    {
        for (var i = 0; i < PartsList.Count; ++i)
        {
            var part = PartsList[i];
            UnityEngine.Debug.LogError(part.Type + "," + part.Id + "," + part.Num);
        }
    }

    /// <summary>
    /// An empty part list passes the man check, so it counts as a default suit.
    /// </summary>
    public bool IsDefaultSuit()
    {
        if (IsDefaultManSuit())
            return true;
        if (IsDefaultWomanSuit())
            return true;

        return false;
    }
    /// <summary>
    /// Every part must be one of five basic types with id 0, and any other type fails. A type may
    /// appear more than once, and each copy is checked.
    /// </summary>
    public bool IsDefaultManSuit()
    {
        for (var i = 0; i < PartsList.Count; ++i)
        {
            var part = PartsList[i];
            var partId = part.Id;
            switch (part.Type)
            {
                case (int)BasicPartsTypeEnum.HEAD:
                    if (partId != 0)
                        return false;
                    break;
                case (int)BasicPartsTypeEnum.HAIR:
                    if (partId != 0)
                        return false;
                    break;
                case (int)BasicPartsTypeEnum.TOP:
                    if (partId != 0)
                        return false;
                    break;
                case (int)BasicPartsTypeEnum.PANTS:
                    if (partId != 0)
                        return false;
                    break;
                case (int)BasicPartsTypeEnum.SHOES:
                    if (partId != 0)
                        return false;
                    break;
                default:
                    return false;
            }
        }
        return true;
    }
    /// <summary>
    /// The required ids are head 2, hair 3, and 4 for top, pants and shoes. For example, hair with
    /// id 0 returns false at once, and an empty list returns true.
    /// </summary>
    public bool IsDefaultWomanSuit()
    {
        for (var i = 0; i < PartsList.Count; ++i)
        {
            var part = PartsList[i];
            var partId = part.Id;
            switch (part.Type)
            {
                case (int)BasicPartsTypeEnum.HEAD:
                    if (partId != 2)
                        return false;
                    break;
                case (int)BasicPartsTypeEnum.HAIR:
                    if (partId != 3)
                        return false;
                    break;
                case (int)BasicPartsTypeEnum.TOP:
                    if (partId != 4)
                        return false;
                    break;
                case (int)BasicPartsTypeEnum.PANTS:
                    if (partId != 4)
                        return false;
                    break;
                case (int)BasicPartsTypeEnum.SHOES:
                    if (partId != 4)
                        return false;
                    break;
                default:
                    return false;
            }
        }
        return true;
    }

}
