/*
 * Runs one task at a time on a background thread and relays its lifecycle back to the Unity main
 * thread. ExeAsyncTask only stores the task and its five listeners. The next Update that finds a
 * stored task not yet running resets the state and starts a thread that calls the task's AsyncDo.
 * That thread only appends TaskEvent values to the locked mEventList. Update removes one event per
 * frame and calls the matching listener, and Finish, Error or Cancel clear the task so the worker
 * accepts another.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// 后台任务线程(单个任务  前台同步/后台异步  同时监听主线程状态事件)
/// </summary>
public class AsyncTaskWorker : SingletonDontDestoryUnity<AsyncTaskWorker>
{
    #region 任务相关   

    /// <summary>
    /// 主线程任务事件类型(在Update中回调事件响应)
    /// </summary>
    private enum TaskEvent
    {
        Start,
        Error,
        Progress,
        Finish,
        Cancel
    }

    /// <summary>
    /// 当前做的任务
    /// </summary>
    private ITask targetTask;

    //监听对象===============

    /// <summary>
    /// 任务开始监听
    /// </summary>
    private OnTaskStart mOnStart;


    /// <summary>
    /// 任务进度改变监听
    /// </summary>
    private OnTaskProgressChanged mOnProgress;

    /// <summary>
    /// 任务结束监听
    /// </summary>
    private OnTaskFinish mOnFinish;

    /// <summary>
    /// 任务异常监听
    /// </summary>
    private OnTaskError mOnError;

    /// <summary>
    /// 任务被取消
    /// </summary>
    private OnTaskCancel mOnCancel;

    /// <summary>
    /// 进度百分比
    /// </summary>
    private int mProgressPercent;

    /// <summary>
    /// 错误信息
    /// </summary>
    private string mErrorMsg = String.Empty;

    /// <summary>
    /// 主线程事件
    /// </summary>
    private List<TaskEvent> mEventList = new List<TaskEvent>();

    #endregion

    /// <summary>
    /// Written only on the main thread: InitExeTask sets it and ProcessEvent clears it. With
    /// targetTask it gives three states: both empty means idle, a task without the flag means
    /// accepted but not started, and both set means running.
    /// </summary>
    private bool mIsDoingTask = false;

    public AsyncTaskWorker()
    {
    }

    private void Start()
    {        
    }

    /// <summary>
    /// (每次只有一个任务)进行一个异步线程
    /// </summary>
    /// <param name="task"></param>
    public bool ExeAsyncTask(ITask task,OnTaskStart onTaskStart, OnTaskProgressChanged onTaskProgressChanged, OnTaskFinish onTaskFinish, OnTaskError onTaskError, OnTaskCancel onTaskCancel)
    {
        // Only one task is held at a time; a call made while a task waits to start or runs is
        // rejected, returns false and leaves the stored task and listeners unchanged.
        if(mIsDoingTask || targetTask != null)
        {
            Debug.LogError("AsyncTaskWorker Is Busy!");
            return false;
        }       
        targetTask = task;  
        mOnStart = onTaskStart;
        mOnProgress = onTaskProgressChanged;
        mOnFinish = onTaskFinish;
        mOnError = onTaskError;
        mOnCancel = onTaskCancel;
        return true;
    }

    /// <summary>
    /// Runs on the worker thread through the callback passed to AsyncDo. Earlier queued Progress
    /// events are removed before one is appended, so at most one is pending. The listener gets
    /// whatever mProgressPercent holds when the event is dispatched. Example: reports 1, 2 and 3
    /// arriving between frames leave one Progress event, and the listener receives 3.
    /// </summary>
    public void UpdateProgress(int progressPercentage)
    {
        mProgressPercent = progressPercentage;
        lock (mEventList)
        {
            for (int i = mEventList.Count - 1; i >= 0; i--)
            {
                if (mEventList[i] == TaskEvent.Progress)
                    mEventList.RemoveAt(i);
            }
            mEventList.Add(TaskEvent.Progress);
        }
    }

    void Update()
    {
        ProcessEvent();

        if (!mIsDoingTask && targetTask != null)
        {
            // Clearing the queue here, before the thread starts, keeps leftover events from the
            // previous task from reaching the new listeners.
            InitExeTask();
            Thread thread = new Thread(AsyncDoing);
            thread.Start();
        }
    }

    /// <summary>
    /// Posts Start, then exactly one of Error or Finish. The return in the catch block keeps Finish
    /// from following an Error.
    /// </summary>
    private void AsyncDoing()
    {
        lock (mEventList)
        {
            mEventList.Add(TaskEvent.Start);
        }

        try
        {
            targetTask.AsyncDo(UpdateProgress);
        }
        catch (Exception)
        {
            lock (mEventList)
            {
                mEventList.Add(TaskEvent.Error);
            }
            return;
        }

        lock (mEventList)
        {
            mEventList.Add(TaskEvent.Finish);
        }
    }

    /// <summary>
    /// 初始化任务状态变量
    /// </summary>
    private void InitExeTask()
    {
        mProgressPercent = 0;
        mErrorMsg = String.Empty;
        mEventList.Clear();
        mIsDoingTask = true;
    }

    /// <summary>
    /// 回调任务所有事件
    /// </summary>
    private void ProcessEvent()
    {
        TaskEvent taskEvent;

        lock (mEventList)
        {
            if (mEventList.Count == 0)
                return;

            // Only the oldest event is taken per call, so listeners see events in posting order,
            // one per frame. The listener runs after the lock is released, so the worker thread
            // can keep posting meanwhile.
            taskEvent = mEventList[0];
            mEventList.RemoveAt(0);
        }

        switch (taskEvent)
        {
            case TaskEvent.Start:
                if (mOnStart != null)
                    mOnStart();
                break;
            case TaskEvent.Progress:
                if (mOnProgress != null)
                    mOnProgress(mProgressPercent);
                break;
            case TaskEvent.Finish:
                // State is cleared before the listener runs, so a listener that calls ExeAsyncTask
                // again passes the busy check.
                mIsDoingTask = false;
                targetTask = null;
                if (mOnFinish != null)
                    mOnFinish();
                break;
            case TaskEvent.Error:
                mIsDoingTask = false;
                targetTask = null;
                // Passes mErrorMsg, which InitExeTask reset to empty.
                if (mOnError != null)
                    mOnError(mErrorMsg);
                break;
            case TaskEvent.Cancel:
                mIsDoingTask = false;
                targetTask = null;
                if (mOnCancel != null)
                    mOnCancel();
                break;
            default:
                break;
        }
    }   
}
