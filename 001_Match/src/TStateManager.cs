/*
 * Keeps a dictionary of IState objects keyed by an enum and drives one current state. ChangeState
 * calls Exit on the old object, records it as previous, looks up the new one and calls Enter on
 * it. Update calls Execute on the current object each time it is called. Unregistered states can
 * still be switched to; the current object is then null and nothing runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TStateManager<EState> where EState : struct, IComparable, IConvertible, IFormattable
{
    // constructor
    public TStateManager(IEqualityComparer<EState> comparer = null)
    {
        // A null comparer makes the dictionary fall back to the default equality comparer.
        m_dicState = new Dictionary<EState, IState>(comparer);
    }

    // member variable
    private Dictionary<EState, IState> m_dicState; // state dictionary

    // property -----------------------------------------------------------------------//
    protected Dictionary<EState, IState> dicState { get { return m_dicState; } } // state dictionary
    //---------------------------------------------------------------------------------//	
    public EState currentState { get; private set; } // current state
    public IState currentObject { get; private set; } // current object

    public EState previousState { get; private set; } // prev state
    public IState previousObject { get; private set; } // prev object

    //---------------------------------------------------------------------------------//	
    public bool Initialize()
    {
        return true;
    }

    public void Destroy()
    {
        // Only the current object gets Exit. The previous one is simply dropped, and currentState
        // keeps its last value.
        if (null != currentObject)
        {
            currentObject.Exit();
            currentObject = null;
        }

        if (null != previousObject)
        {
            previousObject = null;
        }

        dicState.Clear();
    }

    public void Update()
    {
        if (null != currentObject)
        {
            currentObject.Execute();
        }
    }

    //---------------------------------------------------------------------------------//
    public void Add(EState eState, IState oState)
    {
        // Dictionary.Add throws if the key is already registered.
        dicState.Add(eState, oState);
    }

    public void Remove(EState eState)
    {
        dicState.Remove(eState);
    }

    public IState Find(EState eState)
    {
        // Returns null for an unregistered state. The generic overload below also returns null
        // when the object is not of type T.
        if (!dicState.ContainsKey(eState))
            return null;

        return dicState[eState];
    }

    public T Find<T>(EState eState) where T : class, IState
    {
        return Find(eState) as T;
    }
    //---------------------------------------------------------------------------------//
    public bool IsState(EState eState)
    {
        return (0 != currentState.CompareTo(eState)) ? false : true;
    }

    //---------------------------------------------------------------------------------//
    public bool ChangeState(EState eState, bool forced = false)
    {
        // currentState starts at the enum's zero value, so before any change a non-forced switch
        // to that value returns false and nothing is entered.
        if (!forced && true == IsState(eState))
            return false;

        if (null != currentObject)
            currentObject.Exit();

        previousState = currentState;
        previousObject = currentObject;

        currentState = eState;
        currentObject = Find(eState);

        if (null != currentObject)
            currentObject.Enter();

        return true;
    }
}
