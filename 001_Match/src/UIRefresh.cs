/*
 * Keeps a registry of refresh callbacks, each tagged with an int key, and runs those whose type
 * matches a requested value. Register stores a key with any ACT implementation, and Action(type)
 * walks the list in registration order, running each valid matching entry. A one-shot action nulls
 * its delegate after it runs, which makes it invalid, so later passes skip it and the
 * parameterless Remove can sweep it out. The key groups entries for removal, while the type
 * selects them for running.
 */
using System;
using System.Collections.Generic;

public class UIRefresh
{
    public UIRefresh()
    {

    }

    /// <summary>
    /// Pairs the removal key with the action; act is a reference, so one-shot state changed through
    /// it persists even though VAL is copied by value.
    /// </summary>
    private struct VAL
    {
        public int key;
        public ACT act;

        public VAL(int key, ACT act)
        {
            this.key = key;
            this.act = act;
        }
    }

    /// <summary>
    /// Entries stay in registration order and duplicates are allowed; 64 is only the starting
    /// capacity.
    /// </summary>
    private List<VAL> list = new List<VAL>(64);

    /// <summary>
    /// Returns false and stores nothing for a null act; the same key may be registered any number
    /// of times.
    /// </summary>
    public bool Register(int key, ACT act)
    {
        if (null == act)
        {
            return false;
        }
        list.Add(new VAL(key, act));
        return true;
    }

    /// <summary>
    /// Drops every entry under this key whatever its type, e.g. two entries registered with key 3
    /// both go.
    /// </summary>
    public void Remove(int key)
    {
        list.RemoveAll(delegate (VAL val) {
            return val.key == key;
        });
    }

    /// <summary>
    /// Sweeps entries whose act has turned invalid, such as spent one-shot actions; the predicate
    /// is true exactly when isValid is false.
    /// </summary>
    public void Remove()
    {
        list.RemoveAll(delegate (VAL val) {
            bool isValid = true;
            return isValid != val.act.isValid;
        });
    }


    public void Clear()
    {
        list.Clear();
    }

    /// <summary>
    /// Invalid entries are skipped, so a spent one-shot never runs again even before it is swept.
    /// </summary>
    public void Action(int type)
    {
        foreach (var action in list)
        {
            if (type == action.act.type
                && action.act.isValid)
            {
                action.act.Action();
            }
        }
    }


    public class UIAction : ACT
    {
        public UIAction(int type, Action action, bool isOnlyOne = false)
        {
            this.type = type;
            this.action = action;
            this.isOnlyOne = isOnlyOne;
        }

        public int type { get; private set; }
        public Action action { get; private set; }
        public bool isValid { get { return (null != action); } }
        public bool isOnlyOne { get; private set; }

        /// <summary>
        /// With isOnlyOne set, the delegate is cleared after the call, so isValid turns false and
        /// later calls return at once.
        /// </summary>
        public void Action()
        {
            if (!isValid)
            {
                return;
            }
            action();
            if (isOnlyOne)
            {
                action = null;
            }
        }
    }

    /// <summary>
    /// Same one-shot rule as UIAction, with the argument captured at construction and passed on
    /// every run.
    /// </summary>
    public class UIAction<T> : ACT
    {
        public UIAction(int type, Action<T> action, T arg, bool isOnlyOne = false)
        {
            this.type = type;
            this.action = action;
            this.arg = arg;
            this.isOnlyOne = isOnlyOne;
        }

        public int type { get; private set; }
        public Action<T> action { get; private set; }
        public T arg { get; private set; }
        public bool isValid { get { return (null != action); } }
        public bool isOnlyOne { get; private set; }

        public void Action()
        {
            if (!isValid)
            {
                return;
            }
            action(arg);
            if (isOnlyOne)
            {
                action = null;
            }
        }
    }

    /// <summary>
    /// Same one-shot rule, with both arguments captured at construction and passed in order.
    /// </summary>
    public class UIAction<T1, T2> : ACT
    {
        public UIAction(int type, Action<T1, T2> action, T1 arg1, T2 arg2, bool isOnlyOne = false)
        {
            this.type = type;
            this.action = action;
            this.arg1 = arg1;
            this.arg2 = arg2;
            this.isOnlyOne = isOnlyOne;
        }

        public int type { get; private set; }
        public Action<T1, T2> action { get; private set; }
        public T1 arg1 { get; private set; }
        public T2 arg2 { get; private set; }
        public bool isValid { get { return (null != action); } }
        public bool isOnlyOne { get; private set; }

        public void Action()
        {
            if (!isValid)
            {
                return;
            }
            action(arg1, arg2);
            if (isOnlyOne)
            {
                action = null;
            }
        }
    }

    /// <summary>
    /// type is the value Action(int) matches on; isValid decides whether an entry still runs or
    /// gets swept.
    /// </summary>
    public interface ACT
    {
        int type { get; }
        bool isValid { get; }
        void Action();
    }
}
