using System.Collections.Generic;

namespace BridaFen.MVP.Common
{
	/// <summary>
	/// A queue keyed by a unique key. An item stays known to Contains and the indexer from Enqueue
	/// until FinalizeProgress, also after GetFirstAvailable has handed it out for processing.
	/// </summary>
	public class UniqueProgressQueue<K, V>
	{
		private Dictionary<K, V> _items = new Dictionary<K, V>();
		private Queue<K> _waiting = new Queue<K>();

		public int WaitingCount
		{
			get
			{
				return _waiting.Count;
			}
		}

		public bool Contains(K key)
		{
			return _items.ContainsKey(key);
		}

		public V this[K key]
		{
			get
			{
				return _items[key];
			}
		}

		/// <summary>
		/// A key that is already queued or in progress keeps its first value; false is returned.
		/// </summary>
		public bool Enqueue(K key, V value)
		{
			if (_items.ContainsKey(key))
				return false;

			_items.Add(key, value);
			_waiting.Enqueue(key);

			return true;
		}

		/// <summary>
		/// Moves the oldest waiting item into progress and returns it.
		/// </summary>
		public V GetFirstAvailable()
		{
			if (_waiting.Count <= 0)
				return default(V);

			return _items[_waiting.Dequeue()];
		}

		public void FinalizeProgress(K key)
		{
			_items.Remove(key);
		}
	}
}
