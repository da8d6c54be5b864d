/*
 * Queues ITask objects and runs them one at a time through AsyncTaskWorker. AddTask appends and
 * InsterTaskFirst puts a task at the head. Both then call TryStartNextTask, which moves the head
 * into doingTask and hands it to the worker with this manager's callbacks. Finish, Error and
 * Cancel clear doingTask and start the next task, so the queue drains as a chain of callbacks. On
 * destroy, a task still running is told the app is quitting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 任务管理器  单任务管理器  只能挂载一次
/// </summary>
public class TaskManager : SingletonDontDestoryUnity<TaskManager>
{
    /// <summary>
    /// 当前正在进行的任务
    /// </summary>
    private ITask doingTask;

    /// <summary>
    /// 队列中 待处理的 任务
    /// </summary>
    private List<ITask> waitingTaskList = new List<ITask>();

    void Start()
    {
        
    }

    /// <summary>
    /// 优先队列最前方插入  并尝试开始下一个任务
    /// </summary>
    /// <param name="task"></param>
    public void InsterTaskFirst(ITask task)
    {
        waitingTaskList.Insert(0,task);
        TryStartNextTask();
    }

    /// <summary>
    /// 正常添加方法  
    /// </summary>
    /// <param name="task"></param>
    public void AddTask(ITask task)
    {
        waitingTaskList.Add(task);
        TryStartNextTask();
    }    

    /// <summary>
    /// 开始任务（取队列最前端数据进行处理）
    /// </summary>
    public void TryStartNextTask()
    {
        // While a task is running, new tasks just wait. The terminal callbacks restart the queue
        // once it ends.
        if (doingTask != null)
            return;

        if (waitingTaskList.Count <= 0)
            return;

        doingTask = waitingTaskList[0];
        waitingTaskList.RemoveAt(0);
        // By the time a terminal callback arrives, the worker has already cleared its own task, so
        // this hand-off is accepted.
        AsyncTaskWorker.Instance.ExeAsyncTask(doingTask, OnTaskStart, OnTaskProgressChanged, OnTaskFinish, OnTaskError, OnTaskCancel);
    }

    #region 事件回调
    public void OnTaskStart()
    {
        if (doingTask == null)
        {
            Debug.LogError("OnTaskStart doingTask == null");
            return;
        }
        doingTask.OnStart();


    }

    public void OnTaskProgressChanged(int percentProgress)
    {
        if (doingTask == null)
        {
            Debug.LogError("OnTaskProgressChanged doingTask == null");
            return;
        }
        doingTask.OnProgressChanged(percentProgress);
    }

    public void OnTaskFinish()
    {
        if (doingTask == null)
        {
            Debug.LogError("OnTaskFinish doingTask == null");
            // Even without a current task, the queue is still advanced so it does not stall.
            TryStartNextTask();
            return;
        }
        doingTask.OnFinish();
        // doingTask must be cleared first, because TryStartNextTask returns at once while it is
        // set.
        doingTask = null;
        TryStartNextTask();
    }

    public void OnTaskError(string msg)
    {
        if (doingTask == null)
        {
            Debug.LogError("OnTaskError doingTask == null");
            TryStartNextTask();
            return;
        }
        doingTask.OnError(msg);
        doingTask = null;
        TryStartNextTask();
    }

    public void OnTaskCancel()
    {
        if (doingTask == null)
        {
            Debug.LogError("OnTaskCancel doingTask == null");
            TryStartNextTask();
            return;
        }
        doingTask.OnCancel();
        doingTask = null;
        TryStartNextTask();
    }

    void Update()
    {

    }
    #endregion

    /// <summary>
    /// 强制关闭当前任务  触发任务状态回调  如果后台有一个业务线程 就极有可能导致错误
    /// </summary>
    protected override void OnDestroy()
    {
        // Only the registered singleton runs the cleanup, so a duplicate instance being destroyed
        // leaves the running task alone.
        if (TaskManager.Instance == this)
        {
            base.OnDestroy();

            if (doingTask != null)
            {
                doingTask.OnAppQuit();
                doingTask = null;
            }
        }
    }
}
