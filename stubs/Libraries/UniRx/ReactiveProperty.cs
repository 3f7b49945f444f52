// Stand-in for UniRx: ReactiveProperty<T>, a value that pushes each change to its subscribers (and the current value on Subscribe).
using System;
using System.Collections.Generic;

namespace UniRx
{
	[Serializable]
	public class ReactiveProperty<T> : IReactiveProperty<T>
	{
		T value;
		[NonSerialized] ObserverList<T> observers;

		public ReactiveProperty() : this(default(T)) { }
		public ReactiveProperty(T initialValue) { value = initialValue; }

		public T Value
		{
			get { return value; }
			set
			{
				if (EqualityComparer<T>.Default.Equals(this.value, value)) return;
				this.value = value;
				observers?.OnNext(value);
			}
		}

		public bool HasValue { get { return true; } }

		public IDisposable Subscribe(IObserver<T> observer)
		{
			if (observers == null) observers = new ObserverList<T>();
			IDisposable subscription = observers.Add(observer);
			observer.OnNext(value);
			return subscription;
		}

		public override string ToString() { return value == null ? "(null)" : value.ToString(); }
	}
}
