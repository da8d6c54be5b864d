/*
 * Keeps the active DelayEvents, ticks each one per Update, and returns those that fired to the
 * shared pool on Instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class DelayEventManager
{

    List<DelayEvent> delayEvents;
    public DelayEventManager()
    {
        delayEvents = new List<DelayEvent>();
    }

    public void Init()
    {
        // Every listed event goes back to the pool, including ones added through the overload that
        // takes an existing DelayEvent.
        for (int i = 0; i < delayEvents.Count; i++)
        {
            DelayEvent.Instance().pools.Free(delayEvents[i]);
        }
        delayEvents.Clear();
    }

    public void Update()
    {
        int cnt = delayEvents.Count;
        if (cnt > 0)
        {
            Debug.LogWarning("DelayEvent count: " + cnt);
        }
        if (cnt == 0)
        {
            return;
        }
        for (int i = 0; i < delayEvents.Count; i++)
        {
            DelayEvent event_ = delayEvents[i];
            if (event_.Update())
            {
                // Removing shifts later items down one slot, and --i makes the loop revisit that
                // slot so no event is skipped.
                delayEvents.Remove(event_);
                --i;
                DelayEvent.Instance().pools.Free(event_);
            }
        }
    }

    public void AddDelayEvent(DelayEvent delayEvent)
    {
        delayEvents.Add(delayEvent);
    }

    public void AddDelayEvent(DelayEvent.Delegate_DelayHandle callback, float delayTime)
    {
        // Draws from the shared pool, which IReset leaves with zero elapsed time and unscaled
        // timing.
        DelayEvent event_ = DelayEvent.Instance().pools.Obtain();
        event_.delayTime = delayTime;
        event_.OnDelay = callback;
        delayEvents.Add(event_);
    }
}
