// Stand-in for UniRx: Subscribe extensions and the Where operator the game uses, against the interfaces bundled in 002_RaldaVo/src/UniRx.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

namespace UniRx
{
	public static class ObservableExtensions
	{
		public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
		{
			return source.Subscribe(new AnonymousObserver<T>(onNext, null, null));
		}

		public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError)
		{
			return source.Subscribe(new AnonymousObserver<T>(onNext, onError, null));
		}
	}

	public static class Observable
	{
		/// <summary>
		/// A predicate that throws is not caught here, so the exception reaches the caller. UniRx's
		/// Where catches it and sends it to OnError instead.
		/// </summary>
		public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
		{
			return new AnonymousObservable<T>(observer => source.Subscribe(new AnonymousObserver<T>(
				x => { if (predicate(x)) observer.OnNext(x); }, observer.OnError, observer.OnCompleted)));
		}
	}

	internal class AnonymousObservable<T> : IObservable<T>
	{
		readonly Func<IObserver<T>, IDisposable> subscribe;
		public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe) { this.subscribe = subscribe; }
		public IDisposable Subscribe(IObserver<T> observer) { return subscribe(observer) ?? new Subscription(null); }
	}

	// Stops after the first OnError/OnCompleted; an error nobody handles is logged as the engine logs an uncaught exception.
	internal class AnonymousObserver<T> : IObserver<T>
	{
		readonly Action<T> onNext;
		readonly Action<Exception> onError;
		readonly Action onCompleted;
		bool stopped;
		public AnonymousObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted) { this.onNext = onNext; this.onError = onError; this.onCompleted = onCompleted; }
		public void OnNext(T value) { if (!stopped) onNext?.Invoke(value); }
		/// <summary>
		/// With no handler, the error is logged and kept here. UniRx's Subscribe(onNext) rethrows
		/// it instead.
		/// </summary>
		public void OnError(Exception error)
		{
			if (stopped) return;
			stopped = true;
			if (onError != null) onError(error);
			else { Host.exceptions.Add(error); Debug.LogException(error); }
		}
		public void OnCompleted() { if (stopped) return; stopped = true; onCompleted?.Invoke(); }
	}

	internal class Subscription : IDisposable
	{
		Action dispose;
		public Subscription(Action dispose) { this.dispose = dispose; }
		public void Dispose() { Action d = dispose; dispose = null; d?.Invoke(); }
	}

	// Observers of one subject; each subscription removes its own observer when disposed.
	internal class ObserverList<T>
	{
		readonly List<IObserver<T>> observers = new List<IObserver<T>>();
		public IDisposable Add(IObserver<T> observer) { observers.Add(observer); return new Subscription(() => observers.Remove(observer)); }
		public void OnNext(T value) { foreach (IObserver<T> o in observers.ToArray()) o.OnNext(value); }
	}
}
