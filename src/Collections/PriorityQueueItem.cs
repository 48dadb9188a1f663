using System;
using System.Collections.Generic;

namespace BridaFen.Collections
{
	/// <summary>
	/// A queued payload. An item is ranked by the highest salience among itself and everything that depends on it,
	/// so a dependency always leaves the queue before its dependents; equal ranks leave in insertion order.
	/// </summary>
	public class PriorityQueueItem<T> : IComparable<PriorityQueueItem<T>>, IDisposable
	{
		public readonly ulong id;
		public readonly T payload;
		public readonly List<PriorityQueueItem<T>> dependents = new List<PriorityQueueItem<T>>();

		private readonly List<PriorityQueueItem<T>> dependencies = new List<PriorityQueueItem<T>>();
		private uint salience;
		private uint priority;

		public event Action<PriorityQueueItem<T>> PriorityChanged;

		public PriorityQueueItem(ulong id, T payload, uint salience, IEnumerable<PriorityQueueItem<T>> dependencies)
		{
			this.id = id;
			this.payload = payload;
			this.salience = salience;
			priority = salience;
			if (dependencies != null)
			{
				foreach (PriorityQueueItem<T> dependency in dependencies)
				{
					this.dependencies.Add(dependency);
					dependency.dependents.Add(this);
					dependency.UpdatePriority();
				}
			}
		}

		public uint Salience
		{
			get { return salience; }
			set
			{
				salience = value;
				UpdatePriority();
			}
		}

		public uint Priority
		{
			get { return priority; }
		}

		public int CompareTo(PriorityQueueItem<T> other)
		{
			if (other == null)
			{
				return 1;
			}
			int byPriority = priority.CompareTo(other.priority);
			return byPriority != 0 ? byPriority : other.id.CompareTo(id);
		}

		/// <summary>
		/// Leaves the dependents of everything this item depended on.
		/// </summary>
		public void Dispose()
		{
			foreach (PriorityQueueItem<T> dependency in dependencies)
			{
				dependency.dependents.Remove(this);
				dependency.UpdatePriority();
			}
			dependencies.Clear();
		}

		private void UpdatePriority()
		{
			uint newPriority = salience;
			foreach (PriorityQueueItem<T> dependent in dependents)
			{
				newPriority = Math.Max(newPriority, dependent.priority);
			}
			if (newPriority == priority)
			{
				return;
			}
			priority = newPriority;
			if (PriorityChanged != null)
			{
				PriorityChanged(this);
			}
			foreach (PriorityQueueItem<T> dependency in dependencies)
			{
				dependency.UpdatePriority();
			}
		}
	}
}
