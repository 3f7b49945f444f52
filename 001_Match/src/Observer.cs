/*
 * A subject notifies registered observers by calling Update on each in list order; duplicates are
 * notified once per entry.
 */
using System;
using System.Collections.Generic;

public interface IObserver
{
    void Update();
}

public class Observer
{
    public List<IObserver> observers = new List<IObserver>();

    public int observerCount
    {
        get { return observers.Count; }
    }

    public virtual void AddObserver(IObserver observer)
    {
        observers.Add(observer);
    }

    public virtual void RemoveObserver(IObserver observer)
    {
        observers.Remove(observer);
    }

    public virtual void ClearObservers()
    {
        observers.Clear();
    }

    public virtual void NotifyToObserver()
    {
        // Adding or removing observers from inside Update modifies the list mid-foreach, which
        // throws.
        foreach (var observer in observers)
        {
            observer.Update();
        }
    }
}
