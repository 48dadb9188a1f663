using System;
using System.Collections.Generic;

namespace BridaFen.MVP.Common
{
	/// <summary>
	/// A stack that can also remove an item from any depth. GetList runs from the bottom to the
	/// top, so the last element is the one Peek returns.
	/// </summary>
	public class LinkedStack<T>
	{
		private LinkedList<T> _items = new LinkedList<T>();

		public int Count
		{
			get
			{
				return _items.Count;
			}
		}

		public void Push(T item)
		{
			_items.AddLast(item);
		}

		public T Peek()
		{
			if (_items.Count <= 0)
				return default(T);

			return _items.Last.Value;
		}

		public T Pop()
		{
			if (_items.Count <= 0)
				return default(T);

			T item = _items.Last.Value;
			_items.RemoveLast();

			return item;
		}

		public bool ContainsInside(Func<T, bool> predicate)
		{
			for (LinkedListNode<T> node = _items.Last; node != null; node = node.Previous)
			{
				if (predicate(node.Value))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Removes the topmost item that matches and returns it, or the default when none does.
		/// </summary>
		public T Remove(Func<T, bool> predicate)
		{
			for (LinkedListNode<T> node = _items.Last; node != null; node = node.Previous)
			{
				if (predicate(node.Value))
				{
					_items.Remove(node);
					return node.Value;
				}
			}

			return default(T);
		}

		public List<T> GetList()
		{
			return new List<T>(_items);
		}

		public void Clear()
		{
			_items.Clear();
		}
	}
}
