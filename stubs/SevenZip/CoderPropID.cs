// Stand-in for the LZMA SDK's SevenZip.CoderPropID (only the type name is used).
namespace SevenZip
{
    public enum CoderPropID
    {
    }
}
