/*
 * Runs a list of registered callbacks off one shared ActionTimer. OnStart creates the timer with
 * the first delay and OnUpdate ticks it. Each time it fires, every action is called, and an
 * expired timer is refreshed for 86400 seconds, one day. Initialize must run first, because
 * AddAction and OnAction do nothing while the list is null.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class ConditionTimer : Singleton<ConditionTimer>
{
    public enum Type
    {
        MyClub_Player,

        Max
    }

    public class Action
    {
        public Type type;
        public System.Action action;

        public Action(Type type, System.Action action)
        {
            this.type = type;
            this.action = action;
        }

        public void OnAction()
        {

            if (action != null) action();
        }
    }

    private List<Action> actions;
    private ActionTimer timer;

    /// <summary>
    /// Valid only after OnStart has created the timer.
    /// </summary>
    public ExpireTimer remainingTime { get { return timer.remainTimer; } }
    public bool isExpire { get { return remainingTime.isExpire; } }

    //------------------------------------------------------------------------//
    public void Initialize()
    {
        if (null == actions) actions = new List<Action>();
        actions.Clear();
    }

    public void Destroy()
    {
        actions.Clear();
        timer = null;
    }

    //------------------------------------------------------------------------//
    public void OnStart(int timeSec)
    {
        // Only the first call creates the timer. Later calls are ignored, even with a different
        // delay, until Destroy clears it.
        if (timer == null)
            timer = new ActionTimer(timeSec, OnAction, true);
    }

    public void OnUpdate()
    {
        if (timer != null)
        {
            timer.Action();
        }
    }

    void OnAction()
    {
        if (actions != null)
        {
            for (int i = 0; i < actions.Count; i++)
                if (actions[i] != null)
                    actions[i].OnAction();
        }

        if (timer != null && timer.isExpire)
            timer.Refresh(86400, OnAction);
    }

    public void AddAction(Action action)
    {
        if (actions != null)
            actions.Add(action);
    }

    public void RemoveAction(Type type)
    {
        if (actions == null) return;
        for (int i = 0; i < actions.Count; i++)
        {
            if (actions[i].type == type)
            {
                actions.Remove(actions[i]);
                // Steps back after a removal so the item shifted into this index is also checked.
                --i;
            }
        }
    }
}
