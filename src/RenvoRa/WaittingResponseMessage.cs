using System;

namespace RenvoRa
{
    /// <summary>
    /// A sent request waiting for its response (code + 1000) until timeOutTime.
    /// </summary>
    public class WaittingResponseMessage
    {
        public const float TIME_OUT = 10f;

        public RequestMessage requestMessage;
        public float timeOutTime;
        public Action<object> callBack;

        public WaittingResponseMessage(RequestMessage requestMessage, float now)
        {
            this.requestMessage = requestMessage;
            timeOutTime = now + TIME_OUT;
        }
    }
}
