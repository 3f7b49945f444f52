/*
 * Holds broadcast messages in one first-in, first-out queue and keeps a flag saying whether any
 * are waiting, recomputed after every change. Initialize must run first, since the queue starts as
 * null.
 */
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class BroadCastManager : Singleton<BroadCastManager>
{
    // broadcast types, the ids of CommonBroadCastTBL
    public enum eBroadCaseType
    {
        DOUBLE_EVENT_ON = 1,
        TRIPLE_EVENT_ON,
        TRIGGER_EVENT_ON,
        PERFECTIONIST_BONUS,
        TROPHY_ON,
    }

    private Queue<BroadCastBase> queDatas;

    public BroadCastManager() : base()
    {

    }

    public bool isUpdate { get; private set; }

    public void Initialize()
    {
        queDatas = new Queue<BroadCastBase>();
    }

    public void Destroy()
    {
        queDatas.Clear();
        RefreshState();
        // After this, every call except Initialize and RegLoad fails until Initialize runs again.
        queDatas = null;
    }

    public void CleanUp()
    {
        queDatas.Clear();
        RefreshState();
    }

    public void RegLoad()
    {
    }

    //============================================================
    #region BroadCast

    public void Push(BroadCastBase data)
    {
        queDatas.Enqueue(data);
        RefreshState();
    }

    public BroadCastBase Pop()
    {
        // Dequeue throws InvalidOperationException on an empty queue, so callers should check
        // isUpdate first.
        var data = queDatas.Dequeue();
        RefreshState();

        return data;
    }

    #endregion

    //===========================================================

    private void RefreshState()
    {
        isUpdate = (0 < queDatas.Count) ? true : false;
    }
}
