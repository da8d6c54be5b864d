/// <summary>
/// Network data: the server clock, estimated from the last server time received.
/// </summary>
public class NetData {
	// Server time minus local time, in ms, at the last server time received.
	private static long serverTimeOffset;

	public static void SetServerTime(long serverTime) {
		serverTimeOffset = serverTime - MyTimeUtil.CurrentTimeMillis();
	}

	public static long GetEstimateServerTime() {
		return MyTimeUtil.CurrentTimeMillis() + serverTimeOffset;
	}
}
