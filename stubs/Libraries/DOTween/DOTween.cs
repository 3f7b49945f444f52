// Stand-in for DOTween (DG.Tweening): plain replacement of the calls the game makes; tweens advance with the host's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public abstract class Tween
	{
		internal object target;
		internal float duration, elapsed;
		internal bool started;
		internal TweenCallback onComplete;

		internal abstract void Begin();
		internal abstract void Apply(float t);
	}

	public class Tweener : Tween
	{
		readonly Action begin;
		readonly Action<float> apply;
		internal Tweener(object target, float duration, Action begin, Action<float> apply)
		{
			this.target = target; this.duration = duration; this.begin = begin; this.apply = apply;
		}
		internal override void Begin() { begin(); }
		internal override void Apply(float t) { apply(t); }
	}

	public static class DOTween
	{
		static readonly List<Tween> live = new List<Tween>();
		static bool hooked;

		internal static T Add<T>(T tween) where T : Tween
		{
			if (!hooked) { hooked = true; Host.onEngineUpdate += Update; }
			live.Add(tween);
			return tween;
		}

		public static int Kill(object target, bool complete = false)
		{
			int count = 0;
			foreach (Tween t in live.ToArray())
			{
				if (!Equals(t.target, target) || !live.Remove(t)) continue;
				count++;
				if (complete) Finish(t);
			}
			return count;
		}

		// DOTween's default ease (OutQuad), each frame by Time.deltaTime; a tween whose target was destroyed is killed.
		static void Update()
		{
			foreach (Tween t in live.ToArray())
			{
				if (!live.Contains(t)) continue;
				if (t.target is UnityEngine.Object o && o == null) { live.Remove(t); continue; }
				if (!t.started) { t.started = true; t.Begin(); }
				t.elapsed += Time.deltaTime;
				if (t.elapsed >= t.duration) { live.Remove(t); Finish(t); continue; }
				float x = t.elapsed / t.duration;
				// Every tween here eases with OutQuad, with no per-tween ease as DOTween offers;
				// halfway through (x = 0.5) the value passed to Apply is 1 - 0.25 = 0.75.
				t.Apply(1f - (1f - x) * (1f - x));
			}
		}

		static void Finish(Tween t)
		{
			if (!t.started) { t.started = true; t.Begin(); }
			t.Apply(1f);
			if (t.onComplete == null) return;
			try { t.onComplete(); }
			catch (Exception e) { Host.exceptions.Add(e); Debug.LogException(e); }
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
	}

	public static class ShortcutExtensions
	{
		public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
	}

	public static class DOTweenModuleUI
	{
		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			Vector2 from = Vector2.zero;
			return DOTween.Add(new Tweener(target, duration, () => from = target.anchoredPosition, t =>
			{
				Vector2 v = from + (endValue - from) * t;
				if (snapping) v = new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y));
				target.anchoredPosition = v;
			}));
		}
	}
}
