/// <summary>
/// Holds default avatar and frame ids; the frame id stays zero.
/// </summary>
public static class AvatarDef
{
    public static readonly int DefaultAvatarFrameId;
    public static readonly int DefaultAvatarId = 0;
}
