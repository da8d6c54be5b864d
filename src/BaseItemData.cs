/// <summary>
/// An item reference as type, id and count, as the config strings give it.
/// </summary>
public class BaseItemData
{
    public int type;
    public int id;
    public int num;
}
