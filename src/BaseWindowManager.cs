/*
 * Keeps windows in a list that acts as a stack, with the newest last. Windows register and
 * unregister themselves. OnBack drops inactive entries from the top, then hands the back action to
 * the topmost active window. A static helper hides the waiting-for-server window in whichever
 * scene manager exists.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Base window manager.
/// 当一个界面打开另外一个界面时，另外一个界面会在这个界面之上,实现一种栈的式管理
/// </summary>
public class BaseWindowManager : MonoBehaviour {
    /// <summary>
    /// The window list.
    /// </summary>
    protected IList<BaseWindow> windowList = new List<BaseWindow>();

    protected virtual void Awake()
    {
        windowList.Clear();
    }

    /// <summary>
    /// Adds to list.
    /// </summary>
    /// <param name="baseWindow">Base window.</param>
    public void AddToList(BaseWindow baseWindow)
    {
        windowList.Add(baseWindow);
    }

    /// <summary>
    /// Removes from list.
    /// </summary>
    /// <param name="baseWindow">Base window.</param>
    public void RemoveFromList(BaseWindow baseWindow)
    {
        windowList.Remove(baseWindow);              
    }

    /// <summary>
    /// Raises the back event.
    /// </summary>
    public virtual bool OnBack()
    {
        // The counter only limits the number of passes. Each pass checks the current last entry,
        // so inactive windows are removed from the top until an active one or an empty list is
        // reached. Inactive windows lower down stay in the list.
        for (int i = windowList.Count - 1; i >= 0; i--)
        {
            if (!windowList[windowList.Count - 1].gameObject.activeSelf)
            {
                windowList.RemoveAt(windowList.Count - 1);
            }
            else
                break;            
        }

        // Returning false tells the caller that no window handled the back action.
        if (windowList.Count > 0)
        {
            BaseWindow baseWindow = windowList[windowList.Count - 1];
            baseWindow.Back();

            return true;
        }

        return false;
    }
    /// <summary>
    /// Each manager is checked on its own. Its window is hidden only while it is in normal display,
    /// and msgCode is passed through to Hide.
    /// </summary>
    public static void HideWaitingServerRespWindow(int msgCode)
    {
        if (MainSceneWindowManager.instance != null &&
            MainSceneWindowManager.instance.waitingServerRespWindow.IsInNormalDisplay())
        {
            MainSceneWindowManager.instance.waitingServerRespWindow.Hide(msgCode);
        }

        if (GameInWindowManager.instance != null &&
            GameInWindowManager.instance.waitingServerRespWindow.IsInNormalDisplay())
        {
            GameInWindowManager.instance.waitingServerRespWindow.Hide(msgCode);
        }
    }

}
