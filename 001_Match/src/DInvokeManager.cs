/*
 * Keeps a static list of delayed callbacks timed against the core manager's CurTime. SetManager
 * must be called first, because Invoke and Update do nothing while no manager is set. Fired or
 * cancelled entries are only marked ended and stay in the list until Reset empties it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DInvokeManager:Singleton<DInvokeManager>
{
    private static DCoreManager coreManager = null;
    private static List<DInvoke> InvokeList = new List<DInvoke>();

    public DInvokeManager()
    {
    }

	public static void SetManager(DCoreManager mgr)
	{
		coreManager = mgr;
	}

	public static void Invoke(string key,InvokeFunc func,float targetTime)
	{
		if(coreManager == null)
		{
			return;
		}
		DInvoke tempInvoke = new DInvoke();
		// The delay is relative to the current time. For example, CurTime 3.0 with targetTime 0.5
		// fires on the first Update where CurTime is at least 3.5.
		tempInvoke.Set(key,func,targetTime + coreManager.CurTime);
		InvokeList.Add(tempInvoke);
	}

	public static void Update()
	{
		if (coreManager == null)
		{
			return;
		}

		for (int i = 0;i < InvokeList.Count; i++)
		{
			if(InvokeList[i] != null)
            {
			    InvokeList[i].Update(coreManager.CurTime);
            }
		}
	}

	public static bool IsInvoking(string key)
	{
		for (int i = 0;i < InvokeList.Count; i++)
		{
			if(InvokeList[i] != null && InvokeList[i].GetKey().CompareTo(key) == 0 && InvokeList[i].IsEnd() == false)
			{
				return true;
			}
		}
		return false;
	}

	public static void RemoveInvoke(string key)
	{
		// Cancels every pending entry with a matching key, not just the first. The entries stay in
		// the list.
		for (int i = 0;i < InvokeList.Count; i++)
		{
			if(InvokeList[i] != null && InvokeList[i].IsEnd() == false && InvokeList[i].GetKey().CompareTo(key) == 0)
			{
				InvokeList[i].SetEnd();
			}
		}
	}
    public static void Reset()
    {
        for (int i = 0; i < InvokeList.Count; i++)
        {
            InvokeList[i] = null;
        }
        InvokeList.Clear();
    }
}
