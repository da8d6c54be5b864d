namespace RenvoRa
{
    /// <summary>
    /// 连接状态
    /// </summary>
    public enum ConnectState
    {
        /// <summary>
        /// NONE is -1 and success is 0, so CONNECTEDFAILED is 1 and CONNNECTING is 2.
        /// </summary>
        NONE = -1,      //初始状态
        CONNECTEDSUCESS = 0,  //成功
        CONNECTEDFAILED,   //连接失败
        CONNNECTING,    //正在连接
    }
}
