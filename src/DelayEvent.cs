/*
 * A delayed callback that is also a poolable object. The shared Instance, built with the public
 * constructor, owns a pool of DelayEvents. Those are made with the private constructor, which does
 * not create pools of its own.
 */
using UnityEngine;

public class DelayEvent : IPoolable
{
    public delegate void Delegate_DelayHandle();

    static DelayEvent g_Instance;
    public ObjectPool<DelayEvent> pools;

    public Delegate_DelayHandle OnDelay;
    private float time;
    public float delayTime;
    public bool ignoreTimeScale = true;

    public DelayEvent()
    {
        InitPools();
    }
    private DelayEvent(float delayTime)
    {
        this.delayTime = delayTime;
    }

    public static DelayEvent Instance()
    {
        if (g_Instance == null)
        {
            g_Instance = new DelayEvent();
        }
        return g_Instance;
    }

    public void InitPools()
    {
        pools = new ObjectPool<DelayEvent>(10, 5);
        pools.NewObject = new ObjectPool<DelayEvent>.Delegate_NewObject(NewDelayEvent);
        pools.Init();
    }

    private DelayEvent NewDelayEvent()
    {
        return new DelayEvent(0f);
    }

    /// <summary>
    /// Checks before adding time, so firing comes one call after the threshold is passed. Example:
    /// delayTime 0.5 with 0.2 s per frame fires on the fourth call, and delayTime 0 fires on the
    /// first. Returning true tells the caller the event is done.
    /// </summary>
    public bool Update()
    {
        float t = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (time >= delayTime)
        {
            if (OnDelay != null)
            {
                OnDelay();
            }
            return true;
        }
        else
        {
            time += t;
            return false;
        }
    }
    #region IPoolable Members

    public void IDestory()
    {

    }

    /// <summary>
    /// Restores the defaults so that an event taken from the pool starts counting from zero.
    /// </summary>
    public void IReset()
    {
        time = 0;
        delayTime = 0;
        ignoreTimeScale = true;
    }
    #endregion
}
