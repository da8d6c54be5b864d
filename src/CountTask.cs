/*
 * A test task that counts from 1 to count on the worker thread. It reports each number as progress
 * and sleeps 50 ms per step, so count 100 reports 1..100 over about 5 seconds. Every lifecycle
 * callback just logs.
 */
using System;
using UnityEngine;

public class CountTask : ITask
{
    private int count;

    public CountTask(int count)
    {
        this.count = count;
    }

    public string ID
    {
        // The ID is the count as text, so two tasks with equal counts share an ID.
        get { return count.ToString(); }
    }

    public void AsyncDo(Action<int> percentPrgrsAction)
    {
        for (int i = 1; i <= count; i++)
        {
            percentPrgrsAction(i);
            System.Threading.Thread.Sleep(50);
        }
    }

    public void OnAppQuit()
    {
        Debug.LogError("OnAppQuit");        
    }

    public void OnCancel()
    {
        Debug.LogError("OnCancel");        
    }

    public void OnError(string msg)
    {
        Debug.LogError("OnError " + msg);        
    }
    
    public void OnFinish()
    {
        Debug.LogError("OnFinish " + count);        
    }

    public void OnProgressChanged(int percentProgress)
    {
        Debug.LogError("OnProgressChanged = " + percentProgress);
    }

    public void OnStart()
    {
        Debug.LogError("OnStart");        
    }
}
