/*
 * Declares task callback delegates and a task contract: a string ID, an async run that reports
 * integer percent progress, and hooks for start, finish, error, cancel and app quit.
 */
using System;

public delegate void OnTaskStart();
public delegate void OnTaskProgressChanged(int percentProgress);
public delegate void OnTaskFinish();
public delegate void OnTaskError(string errorMsg);
public delegate void OnTaskCancel();

/// <summary>
/// 任务接口
/// </summary>
public interface ITask
{
    string ID
    {
        get;
    }
    void AsyncDo(Action<int> percentPrgrsAction);

    void OnStart();
    void OnProgressChanged(int percentProgress);
    void OnFinish();
    void OnError(string msg);
    void OnCancel();
    void OnAppQuit();
}
