/*
 * A last-in, first-out wrapper over a List: Push appends and Pop reads the last item, removing it
 * only when remove is true, so a bare Pop() only peeks. Pop on an empty stack returns default(T),
 * which is null for reference types, instead of throwing. Every Pop first logs the whole contents
 * through ToString.
 */
using System.Collections.Generic;
using System.Text;

namespace RaldaVo
{
	public class UHStack<T>
	{
		private List<T> items = new List<T>();
		
		public int Count { get { return items.Count; } }

		public void Push(T item)
		{
			items.Add(item);
		}
		
		public T Pop(bool remove = false)
		{
			UHLog.Log (this.ToString ());
			if (items.Count > 0) {
				T value = items [items.Count - 1];
				if (remove)
					items.RemoveAt (items.Count - 1);
				return value;
			}

			return default(T);
		}

		public void RemoveAt(int itemAtPosition)
		{
			items.RemoveAt(itemAtPosition);
		}

		public void Remove(T item)
		{
			items.Remove(item);
		}

		public bool Contains(T item)
		{
			return items.Contains(item);
		}

		public override string ToString ()
		{
			StringBuilder builder = new StringBuilder ();

			builder.Append ("[UHStack] items = ");
			for (int i = 0; i < Count; i++) {
				builder.Append(items[i] + " / ");
			}

			return builder.ToString ();
		}
	}
}
