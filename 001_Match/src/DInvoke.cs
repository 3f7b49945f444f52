/*
 * Holds one delayed callback: a key, a function and an absolute target time. It fires the function
 * once, on the first Update given a time at or past that target.
 */
using UnityEngine;
public class DInvoke
{
	private string key;
	private float targetTime;
	private InvokeFunc func;
	private bool end;

	public DInvoke()
	{

	}

	public void Set(string k,InvokeFunc f,float t)
	{
		end = false;
		key = k;
		func = f;
		targetTime = t;
	}

	public void Update(float time)
	{
		if (end)
		{
			return;
		}
		if (targetTime <= time)
		{
			func();
			end = true;
		}
	}

	public string GetKey()
	{
		return key;
	}

	public bool IsEnd()
	{
		return end;
	}

	public void SetEnd()
	{
		end = true;
	}
}
