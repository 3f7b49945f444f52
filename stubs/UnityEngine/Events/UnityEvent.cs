// Unity engine stand-in: UnityEngine.Events.UnityEvent and its generic forms (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	// Runtime listeners live in a readonly list: Instantiate's copy skips it, so an original and its clone never share them.
	[Serializable]
	public abstract class UnityEventBase
	{
		readonly List<Delegate> calls = new List<Delegate>();

		protected void AddCall(Delegate call) { if (call != null) calls.Add(call); }
		protected void RemoveCall(Delegate call) { calls.RemoveAll(c => c.Equals(call)); }
		protected Delegate[] Calls() { return calls.ToArray(); }
		public void RemoveAllListeners() { calls.Clear(); }
		// Persistent listeners are the ones saved with a scene or prefab; none are loaded here.
		public int GetPersistentEventCount() { return 0; }
		public string GetPersistentMethodName(int index) { throw new ArgumentOutOfRangeException(nameof(index)); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { AddCall(call); }
		public void RemoveListener(UnityAction call) { RemoveCall(call); }
		public void Invoke() { foreach (Delegate d in Calls()) ((UnityAction)d)(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }
		public void Invoke(T0 arg0) { foreach (Delegate d in Calls()) ((UnityAction<T0>)d)(arg0); }
	}

	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { RemoveCall(call); }
		public void Invoke(T0 arg0, T1 arg1) { foreach (Delegate d in Calls()) ((UnityAction<T0, T1>)d)(arg0, arg1); }
	}
}
