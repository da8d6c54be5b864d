namespace com.golf.proto
{
    /// <summary>
    /// The states of a timed box slot (CCTimeBoxItem.State).
    /// </summary>
    public enum VSTimeBoxStatePBEnum
    {
        NONE = 0,
        LOCKED = 1,
        UNLOCKING = 2,
        OBTAINED = 3,
    }
}
