/// <summary>
/// Local copy of a CCSuitPartItem message.
/// </summary>
public class CCSuitPartItemLocal
{
    public int Type;
    public int Id;
    public int Num;

    /// <summary>
    /// Num stays 0 when built from type and id alone.
    /// </summary>
    public CCSuitPartItemLocal(int type, int id)
    {
        Type = type;
        Id = id;
    }

    public CCSuitPartItemLocal(com.golf.proto.CCSuitPartItem partItem)
    {
        Type = partItem.Type;
        Id = partItem.Id;
        Num = partItem.Num;
    }

    /// <summary>
    /// Copies all three fields, count included.
    /// </summary>
    public void UpdateValue(CCSuitPartItemLocal other)
    {
        Type = other.Type;
        Id = other.Id;
        Num = other.Num;
    }

    /// <summary>
    /// The count is ignored, so two stacks of the same part match; a null other never matches.
    /// </summary>
    public bool IsTypeAndIdSame(CCSuitPartItemLocal other)
    {
        return other != null && Type == other.Type && Id == other.Id;
    }

    /// <summary>
    /// Builds the protocol message back from all three fields.
    /// </summary>
    static public com.golf.proto.CCSuitPartItem Gen_CCSuitPartItem(CCSuitPartItemLocal partItemLocal)
    {
        return com.golf.proto.CCSuitPartItem.CreateBuilder().SetType(partItemLocal.Type)
            .SetId(partItemLocal.Id).SetNum(partItemLocal.Num).Build();
    }
}
