/*
 * Keeps a static first-in, first-out queue of top-of-screen tips, either achievement states or
 * honor cup tips, and shows one at a time. Producers add items through Add, AddAchTip or
 * AddHonorCupTip. Polling CheckToDisplayNewTip dequeues one item only when the busy flag is clear,
 * and that flag is changed only through SetBusy. PopOneTip sends the item to the main-scene
 * manager or, failing that, the game-scene manager. Honor cup wrappers are drawn from a free list
 * and returned to it.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TopPopTipUI
{ 

    /// <summary>
    /// Items are stored as object and their type is checked only when popped. An item of any other
    /// type is dequeued and dropped without effect.
    /// </summary>
    private static Queue<object> queue = new Queue<object>();

    private static bool isBusy = false;

    public static IList<HonorCupTipData> freeHonorCupTipDataList = new List<HonorCupTipData>();

    public static void Add(object obj)
    {
        queue.Enqueue(obj); 
    }

    /// <summary>
    /// Achievements are enqueued in list order, so they display in that order.
    /// </summary>
    public static void AddAchTip(BetterList<com.golf.proto.CCAchState> achTipList)
    {
        for (int i = 0; i < achTipList.size; i++)
        {
            com.golf.proto.CCAchState achState = achTipList[i];
            Add(achState);
        }
    }

    public static void AddHonorCupTip(HonorCupCfgData honorCupCfgData, int cnt)
    {
        HonorCupTipData honorCupTipData = GetHonorCupTipData();
        honorCupTipData.honorCupCfgData = honorCupCfgData;
        honorCupTipData.cnt = cnt;
        Add(honorCupTipData);
    }

    public static void SetBusy(bool value)
    {
        isBusy = value;
    }

    public static bool IsBusy()
    {
        return isBusy;
    }

    public static void CheckToDisplayNewTip()
    {
        if (isBusy)
        {
            return;
        }

        // An empty queue returns without change, so polling this repeatedly is harmless.
        if (queue.Count <= 0)
        {
            return;
        }

        PopOneTip(queue.Dequeue());
    }

    public static void PopOneTip(object obj)
    {
        if (obj is com.golf.proto.CCAchState)
        {
            com.golf.proto.CCAchState achState = obj as com.golf.proto.CCAchState;
            // The main scene takes priority. If neither manager exists, the achievement tip is
            // dropped.
            if (MainSceneWindowManager.instance != null)
            {
                MainSceneWindowManager.instance.topTip_AchCompleteUI.Show(achState);
            }
            else if (GameSceneUIRootManager.instance != null)
            {
                GameSceneUIRootManager.instance.topTip_AchCompleteUI.Show(achState);
            }
        }
        else if (obj is HonorCupTipData)
        {
            HonorCupTipData honorCupTipData = obj as HonorCupTipData;
            if (MainSceneWindowManager.instance != null)
            {
                MainSceneWindowManager.instance.topTip_HonorCup.Show(honorCupTipData.honorCupCfgData, honorCupTipData.cnt);
            }
            else if (GameSceneUIRootManager.instance != null)
            {
                GameSceneUIRootManager.instance.topTip_HonorCup.Show(honorCupTipData.honorCupCfgData, honorCupTipData.cnt);
            }

            // Show receives the fields, not the wrapper, so reusing the wrapper later does not
            // change the arguments already passed. The wrapper is recycled even when no manager
            // was found.
            TopPopTipUI.RecycleHonorCupTipData(honorCupTipData);
        }
    }

    public static HonorCupTipData GetHonorCupTipData()
    {
        // An empty pool yields a new instance. Otherwise the last entry is taken, so the pool is
        // last-in, first-out and each removal is from the end.
        if (freeHonorCupTipDataList.Count <= 0)
        {
            return new HonorCupTipData();
        }

        HonorCupTipData ret = freeHonorCupTipDataList[freeHonorCupTipDataList.Count - 1];
        freeHonorCupTipDataList.RemoveAt(freeHonorCupTipDataList.Count - 1);
        return ret;
    }

    public static void RecycleHonorCupTipData(HonorCupTipData tipData)
    {
        // There is no duplicate check, so a wrapper must be recycled only once or it could be
        // handed out twice. Old field values stay until AddHonorCupTip overwrites them.
        freeHonorCupTipDataList.Add(tipData);
    }

    public class HonorCupTipData
    {
        public HonorCupCfgData honorCupCfgData;

        public int cnt;
    }
}
