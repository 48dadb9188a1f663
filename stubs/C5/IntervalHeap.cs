// Stand-in for the C5 generic collection library: the priority queue with handles that src/Collections/PriorityQueue.cs wraps.
using System;
using System.Collections;
using System.Collections.Generic;

namespace C5
{
	public interface IPriorityQueueHandle<T>
	{
	}

	public interface IPriorityQueue<T> : IEnumerable<T>
	{
		bool IsEmpty { get; }
		bool Add(ref IPriorityQueueHandle<T> handle, T item);
		T Delete(IPriorityQueueHandle<T> handle);
		T Replace(IPriorityQueueHandle<T> handle, T item);
		T FindMax();
		T DeleteMax();
	}

	public class IntervalHeap<T> : IPriorityQueue<T>
	{
		class Handle : IPriorityQueueHandle<T>
		{
			public int index = -1;
			public T item;
		}

		readonly List<Handle> heap;
		readonly IComparer<T> comparer;

		public IntervalHeap(int capacity, IComparer<T> comparer)
		{
			heap = new List<Handle>(capacity);
			this.comparer = comparer ?? Comparer<T>.Default;
		}

		public bool IsEmpty { get { return heap.Count == 0; } }

		public bool Add(ref IPriorityQueueHandle<T> handle, T item)
		{
			var h = handle as Handle;
			if (h == null)
			{
				h = new Handle();
				handle = h;
			}
			else if (h.index >= 0)
			{
				// Misused handles throw InvalidOperationException in this stub, here and in Check,
				// and an empty FindMax does the same, where C5 throws its own
				// InvalidPriorityQueueHandleException and NoSuchItemException.
				throw new InvalidOperationException("Handle already in use");
			}
			h.item = item;
			h.index = heap.Count;
			heap.Add(h);
			Up(h.index);
			return true;
		}

		public T Delete(IPriorityQueueHandle<T> handle)
		{
			var h = Check(handle);
			RemoveAt(h.index);
			return h.item;
		}

		public T Replace(IPriorityQueueHandle<T> handle, T item)
		{
			var h = Check(handle);
			var old = h.item;
			h.item = item;
			Down(Up(h.index));
			return old;
		}

		public T FindMax()
		{
			if (heap.Count == 0)
			{
				throw new InvalidOperationException("Heap is empty");
			}
			return heap[0].item;
		}

		public T DeleteMax()
		{
			var max = FindMax();
			RemoveAt(0);
			return max;
		}

		public IEnumerator<T> GetEnumerator()
		{
			foreach (var h in heap.ToArray())
			{
				yield return h.item;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		Handle Check(IPriorityQueueHandle<T> handle)
		{
			var h = handle as Handle;
			if (h == null || h.index < 0 || h.index >= heap.Count || heap[h.index] != h)
			{
				throw new InvalidOperationException("Invalid handle");
			}
			return h;
		}

		void RemoveAt(int i)
		{
			var removed = heap[i];
			var last = heap.Count - 1;
			Swap(i, last);
			heap.RemoveAt(last);
			removed.index = -1;
			if (i < heap.Count)
			{
				Down(Up(i));
			}
		}

		int Up(int i)
		{
			while (i > 0)
			{
				var parent = (i - 1) / 2;
				if (comparer.Compare(heap[i].item, heap[parent].item) <= 0)
				{
					break;
				}
				Swap(i, parent);
				i = parent;
			}
			return i;
		}

		void Down(int i)
		{
			while (true)
			{
				var largest = i;
				var left = 2 * i + 1;
				var right = left + 1;
				if (left < heap.Count && comparer.Compare(heap[left].item, heap[largest].item) > 0)
				{
					largest = left;
				}
				if (right < heap.Count && comparer.Compare(heap[right].item, heap[largest].item) > 0)
				{
					largest = right;
				}
				if (largest == i)
				{
					return;
				}
				Swap(i, largest);
				i = largest;
			}
		}

		void Swap(int a, int b)
		{
			var t = heap[a];
			heap[a] = heap[b];
			heap[b] = t;
			heap[a].index = a;
			heap[b].index = b;
		}
	}
}
