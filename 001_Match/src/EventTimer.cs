/*
 * Holds independent countdowns, each an Action wrapping its own ActionTimer, and ticks them all
 * from OnUpdate. When a timer fires, the Action passes itself to EventTimer.OnAction through its
 * onExpire delegate. That method runs the user callback and then drops the entry unless it
 * repeats. Initialize must be called before AddAction, which otherwise does nothing.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public partial class EventTimer : Singleton<EventTimer>
{
    public enum Type
    {
        User_Emblem,
        User_Skin,
        Max
    }

    private List<Action> actions;

    public void Initialize()
    {
        if (actions == null) actions = new List<Action>();
        actions.Clear();
    }

    public void Destroy()
    {
        actions.Clear();
    }

    public void OnUpdate()
    {
        if (actions == null || actions.Count < 1) return;
        for (int i = 0; i < actions.Count; i++)
        {
            Action current = actions[i];
            current.Update();
            if (i < actions.Count && actions[i] != current) --i;
        }
    }

    void OnAction(Action expireAction)
    {
        if (expireAction.onAction != null)
            expireAction.onAction();

        // Repeating entries stay until RemoveAction is called. One-shot entries leave once their
        // timer reports expiry.
        if (!expireAction.isRepeat && expireAction.isExpire)
        {
            actions.Remove(expireAction);
        }
    }

    public void AddAction(Type type, int expireSec, System.Action action, bool isRepeat = false)
    {
        if (actions != null)
            actions.Add(new Action(type, expireSec, action, OnAction, isRepeat));
    }

    public void RemoveAction(Type type)
    {
        if (actions == null) return;
        for (int i = 0; i < actions.Count; i++)
        {
            if (actions[i].type == type)
            {
                actions.Remove(actions[i]);
                // Steps back so the item shifted into this index is also checked, which removes
                // every entry of this type.
                --i;
            }
        }
    }
}

public partial class EventTimer
{
    public class Action
    {
        public Type type;

        /// <summary>
        /// The ActionTimer gets this Action's own OnAction as its callback. That forwards this
        /// instance to onExpire, so the owner knows which entry fired.
        /// </summary>
        public Action(Type type, int expireSec, System.Action action, System.Action<Action> onExpire, bool isRepeat)
        {
            this.type = type;

            onAction = action;
            this.onExpire = onExpire;
            timer = new ActionTimer(expireSec, OnAction, isRepeat);
        }

        public System.Action<Action> onExpire { get; private set; }
        public System.Action onAction { get; private set; }
        /// <summary>
        /// Both flags read false when there is no timer.
        /// </summary>
        public bool isRepeat { get { return timer != null ? timer.isRepeat : false; } }
        public bool isExpire { get { return timer != null ? timer.isExpire : false; } }

        public void Update()
        {
            if (timer == null) return;
            timer.Action();
        }

        public void OnAction()
        {
            if (onExpire != null)
                onExpire(this);
        }

        private ActionTimer timer;
    }
}
