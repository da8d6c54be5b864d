namespace RenvoRa
{
    /// <summary>
    /// The in-match request codes as ints, the same numbers as the global MessageCode.
    /// </summary>
    public class MessageCode
    {
        public const int CC_STRICK_REQUEST = (int)global::MessageCode.cs_strick_req;
        public const int CC_ADJUST_LANDING_POINT_REQUEST = (int)global::MessageCode.cs_adjust_landing_point_req;
        public const int CC_ADJUST_STRICK_REQUEST = (int)global::MessageCode.cs_adjust_strick_req;
        public const int CC_ADJUST_BALL_REQUEST = (int)global::MessageCode.cs_adjust_ball_req;
        public const int CC_CHAT_REQUEST = (int)global::MessageCode.cs_chat_req;
    }
}
