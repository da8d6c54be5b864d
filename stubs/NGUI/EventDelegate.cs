// Stand-in for NGUI's EventDelegate: a callback kept in lists such as onFinished.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate(Callback call) { mCallback = call; }

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		// A callback may change the list.
		foreach (EventDelegate del in list.ToArray())
			if (del != null && del.mCallback != null) del.mCallback();
	}
}
