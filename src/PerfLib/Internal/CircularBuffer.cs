using System.Collections.Generic;

namespace BridaFen.PerfLib.Internal
{
	/// <summary>
	/// Holds the last capacity values pushed; once full, each push drops the oldest. Until then
	/// Buffer holds the values in push order from index 0.
	/// </summary>
	public class CircularBuffer<T>
	{
		private readonly T[] buffer;
		private int start;
		private int count;

		public CircularBuffer(uint capacity)
		{
			buffer = new T[capacity];
		}

		public T[] Buffer { get { return buffer; } }

		public int Count { get { return count; } }

		public bool IsFull { get { return count == buffer.Length; } }

		/// <summary>
		/// The oldest value held.
		/// </summary>
		public T First { get { return buffer[start]; } }

		/// <summary>
		/// The newest value held.
		/// </summary>
		public T Last { get { return buffer[(start + count - 1) % buffer.Length]; } }

		public void Push(T value)
		{
			if (IsFull)
			{
				buffer[start] = value;
				start = (start + 1) % buffer.Length;
				return;
			}
			buffer[(start + count) % buffer.Length] = value;
			count++;
		}

		public void Reset()
		{
			start = 0;
			count = 0;
		}

		/// <summary>
		/// Fills items with the newest n values (fewer when fewer are held), oldest first.
		/// </summary>
		public void GetLastNItems(int n, List<T> items)
		{
			items.Clear();
			int taken = n < count ? n : count;
			for (int i = count - taken; i < count; i++)
			{
				items.Add(buffer[(start + i) % buffer.Length]);
			}
		}
	}
}
