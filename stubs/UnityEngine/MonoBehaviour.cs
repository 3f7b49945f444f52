// Unity engine stand-in: MonoBehaviour, its coroutines and Invoke (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal bool enabledNotified;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<Host.Invocation> invocations = new List<Host.Invocation>();

		public bool useGUILayout { get; set; } = true;
		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) return null;
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(this, routine);
			coroutines.Add(co);
			co.Step(Host.Phase.Start);
			return co;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Host.Call(this, methodName, value) as IEnumerator;
			if (routine == null) return null;
			Coroutine co = StartCoroutine(routine);
			if (co != null) co.methodName = methodName;
			return co;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine co in coroutines.ToArray()) if (co.Runs(routine)) co.Stop(); }
		public void StopCoroutine(string methodName) { foreach (Coroutine co in coroutines.ToArray()) if (co.methodName == methodName) co.Stop(); }
		public void StopAllCoroutines() { foreach (Coroutine co in coroutines.ToArray()) co.Stop(); }

		public void Invoke(string methodName, float time) { invocations.Add(new Host.Invocation(methodName, Time.time + time, -1f)); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { invocations.Add(new Host.Invocation(methodName, Time.time + time, repeatRate)); }
		public void CancelInvoke() { invocations.Clear(); }
		public void CancelInvoke(string methodName) { invocations.RemoveAll(i => i.method == methodName); }
		public bool IsInvoking() { return invocations.Count > 0; }
		public bool IsInvoking(string methodName) { return invocations.Exists(i => i.method == methodName); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForSecondsRealtime : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSecondsRealtime(float time) { seconds = time; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0f; } }
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
		public event Action<AsyncOperation> completed;
		internal void Complete() { isDone = true; completed?.Invoke(this); }
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitOn;
		float resumeAt;
		int yieldFrame;
		internal string methodName;
		public bool done { get; private set; }

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
		internal bool Runs(IEnumerator routine) { return stack.Contains(routine); }
		internal void Stop() { done = true; stack.Clear(); owner.coroutines.Remove(this); }

		bool Ready(Host.Phase phase)
		{
			switch (waitOn)
			{
				case WaitForEndOfFrame _: return phase == Host.Phase.EndOfFrame;
				case WaitForSeconds w: return phase == Host.Phase.Update && Time.time >= resumeAt;
				case WaitForSecondsRealtime w: return phase == Host.Phase.Update && Time.realtimeSinceStartup >= resumeAt;
				case Coroutine c: return phase == Host.Phase.Update && c.done;
				case AsyncOperation op: return phase == Host.Phase.Update && op.isDone;
				default: return phase == Host.Phase.Update && Time.frameCount > yieldFrame;
			}
		}

		internal void Step(Host.Phase phase)
		{
			if (done) return;
			if (phase != Host.Phase.Start && !Ready(phase)) return;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Stop(); return; }
				if (done) return;
				if (!more) { stack.Pop(); continue; }
				object current = top.Current;
				if (current is IEnumerator nested && !(current is Coroutine)) { stack.Push(nested); continue; }
				waitOn = current;
				yieldFrame = Time.frameCount;
				if (current is WaitForSeconds ws) resumeAt = Time.time + ws.seconds;
				if (current is WaitForSecondsRealtime wr) resumeAt = Time.realtimeSinceStartup + wr.seconds;
				return;
			}
			done = true;
			owner.coroutines.Remove(this);
		}
	}
}
