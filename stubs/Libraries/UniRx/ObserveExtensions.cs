// Stand-in for UniRx: ObserveEveryValueChanged, checking the selected value once a frame (the host's frame loop) and pushing each new one.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

namespace UniRx
{
	public static class ObserveExtensions
	{
		// Pushes the current value on Subscribe, then every distinct value; completes when the source is destroyed (or collected).
		public static IObservable<TProperty> ObserveEveryValueChanged<TSource, TProperty>(this TSource source, Func<TSource, TProperty> propertySelector) where TSource : class
		{
			return new AnonymousObservable<TProperty>(observer =>
			{
				if (Gone(source)) { observer.OnCompleted(); return null; }
				// a Unity object is held by the engine anyway and checked for destruction; other sources are held weakly
				TSource strong = source is UnityEngine.Object ? source : null;
				WeakReference<TSource> weak = new WeakReference<TSource>(source);
				EqualityComparer<TProperty> comparer = EqualityComparer<TProperty>.Default;
				TProperty current = propertySelector(source);
				Action check = null;
				Subscription subscription = new Subscription(() => Host.onEngineUpdate -= check);
				check = () =>
				{
					TSource s = strong;
					if (s == null) weak.TryGetTarget(out s);
					if (Gone(s)) { subscription.Dispose(); observer.OnCompleted(); return; }
					try
					{
						TProperty next = propertySelector(s);
						if (comparer.Equals(current, next)) return;
						current = next;
						observer.OnNext(next);
					}
					catch (Exception e) { subscription.Dispose(); observer.OnError(e); }
				};
				observer.OnNext(current);
				Host.onEngineUpdate += check;
				return subscription;
			});
		}

		static bool Gone(object source) { return source == null || (source is UnityEngine.Object o && o == null); }
	}
}
