/*
 * A max-priority queue of payloads built on a C5 IntervalHeap, where Dequeue and Peek take the
 * greatest item by the comparer. Each payload is wrapped in a PriorityQueueItem with a running id,
 * its salience and optional dependency items. _items finds a wrapper by payload and _handles finds
 * its heap slot, which lets UpdateSalience and Remove reach items in the middle of the heap.
 * Payloads act as dictionary keys, so a given payload can be queued only once at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BridaFen.Collections
{
    public class PriorityQueue<T> : IEnumerable<T>
    {
        private readonly IComparer<PriorityQueueItem<T>> _comparer;
        private readonly C5.IPriorityQueue<PriorityQueueItem<T>> _heap;
        private readonly Dictionary<PriorityQueueItem<T>, C5.IPriorityQueueHandle<PriorityQueueItem<T>>> _handles;
        private readonly Dictionary<T, PriorityQueueItem<T>> _items;
        /// <summary>
        /// Gives each added item a distinct id, counting up from 0 over the queue's lifetime.
        /// </summary>
        private ulong _itemIdIncrement;

        /// <summary>
        /// capacity only sets the initial size of the heap and both dictionaries. Without a
        /// comparer, the default comparer for PriorityQueueItem&lt;T&gt; decides the order.
        /// </summary>
        public PriorityQueue(int capacity = 16, IComparer<PriorityQueueItem<T>> comparer = null)
        {
            _comparer = comparer ?? Comparer<PriorityQueueItem<T>>.Default;
            _heap = new C5.IntervalHeap<PriorityQueueItem<T>>(capacity, _comparer);
            _handles = new Dictionary<PriorityQueueItem<T>, C5.IPriorityQueueHandle<PriorityQueueItem<T>>>(capacity);
            _items = new Dictionary<T, PriorityQueueItem<T>>(capacity);
            _itemIdIncrement = 0;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool IsEmpty { get { return _heap.IsEmpty; } }

        /// <summary>
        /// Subscribed to each item's PriorityChanged in Add; replacing at the same handle moves the
        /// item to its new place in the heap.
        /// </summary>
        private void HandleItemPriorityChanged(PriorityQueueItem<T> item)
        {
            _heap.Replace(_handles[item], item);
        }

        /// <summary>
        /// Dependencies must already be queued, otherwise ResolveDepedencies throws before anything
        /// is added.
        /// </summary>
        public PriorityQueueItem<T> Add(T payload, uint salience, IEnumerable<T> depedencies = null)
        {
            var chainedDepedencies = ResolveDepedencies(depedencies);
            var item = new PriorityQueueItem<T>(_itemIdIncrement++, payload, salience, chainedDepedencies);
            C5.IPriorityQueueHandle<PriorityQueueItem<T>> handle = null;
            if(!_heap.Add(ref handle, item))
            {
                throw new Exception(string.Format("Unable to queue item with payload: {0}", payload));
            }
            _handles.Add(item, handle);
            item.PriorityChanged += HandleItemPriorityChanged;
            _items.Add(item.payload, item);
            return item;
        }

        public uint GetSalience(T payload)
        {
            PriorityQueueItem<T> item;
            if(!_items.TryGetValue(payload, out item))
            {
                throw new Exception(string.Format("No queue item associated with payload: {0}", payload));
            }
            return item.Salience;
        }

        /// <summary>
        /// The heap is re-ordered only through HandleItemPriorityChanged, so the new salience
        /// affects the order when the item raises PriorityChanged.
        /// </summary>
        public void UpdateSalience(T payload, uint salience)
        {
            PriorityQueueItem<T> item;
            if(!_items.TryGetValue(payload, out item))
            {
                throw new Exception(string.Format("No queue item associated with payload: {0}", payload));
            }
            item.Salience = salience;
        }

        /// <summary>
        /// Returns false for a payload that is not queued, and throws if other items still depend
        /// on it.
        /// </summary>
        public bool Remove(T payload)
        {
            PriorityQueueItem<T> item;
            if(!_items.TryGetValue(payload, out item))
            {
                return false;
            }

            if(item.dependents.Count > 0)
            {
                throw new InvalidOperationException(
                    string.Format("Can't remove {0} that has dependents: {1}", payload, string.Join(", ", item.dependents.Select(d => d.payload.ToString()).ToArray()))
                );
            }


            item.Dispose();
            var handle = _handles[item];
            _heap.Delete(handle);
            _items.Remove(payload);

            return true;
        }

        /// <summary>
        /// Takes the greatest item and drops its handle, its event subscription and its payload
        /// entry, then disposes it.
        /// </summary>
        public T Dequeue()
        {
            var item = _heap.DeleteMax();
            _handles.Remove(item);
            item.PriorityChanged -= HandleItemPriorityChanged;
            _items.Remove(item.payload);
            item.Dispose();
            return item.payload;
        }

        /// <summary>
        /// Returns default(T) on an empty queue instead of throwing, so a null or zero result can
        /// also mean the queue is empty.
        /// </summary>
        public T Peek()
        {
            if(_heap.IsEmpty)
                return default(T);
            var item = _heap.FindMax();
            if(item == null)
                return default(T);
            return item.payload;
        }

        /// <summary>
        /// Passes null through as null; otherwise the wrappers come back in the order given.
        /// </summary>
        IEnumerable<PriorityQueueItem<T>> ResolveDepedencies(IEnumerable<T> depedencies)
        {
            if (depedencies == null)
                return null;

            var depItems = new LinkedList<PriorityQueueItem<T>>();

            foreach (var dependency in depedencies)
            {
                PriorityQueueItem<T> queueItem;
                if (!_items.TryGetValue(dependency, out queueItem))
                {
                    throw new Exception(string.Format("Missing depedency: {0}", dependency));
                }
                depItems.AddLast(queueItem);
            }

            return depItems.AsEnumerable();
        }

        /// <summary>
        /// Enumerates a sorted sequence, greatest first, which matches the Dequeue order without
        /// changing the heap.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return _heap.OrderByDescending(x => x, _comparer)
                    .Select(x => x.payload)
                    .GetEnumerator();
        }
        
    }
}
