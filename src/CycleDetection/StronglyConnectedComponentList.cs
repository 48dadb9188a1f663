/*
 * List of strongly connected components in the order the finder added them, with filters for
 * single-vertex components and cycles.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace BridaFen.CycleDetection
{
	public class StronglyConnectedComponentList<T> : IEnumerable<StronglyConnectedComponent<T>>
	{
		private LinkedList<StronglyConnectedComponent<T>> collection;


		public StronglyConnectedComponentList()
		{
			collection = new LinkedList<StronglyConnectedComponent<T>>();
		}


		public StronglyConnectedComponentList(IEnumerable<StronglyConnectedComponent<T>> collection)
		{
			this.collection = new LinkedList<StronglyConnectedComponent<T>>(collection);
		}


		IEnumerator IEnumerable.GetEnumerator()
		{
			return collection.GetEnumerator();
		}


		public void Add(StronglyConnectedComponent<T> scc)
		{
			collection.AddLast(scc);
		}


		public int Count
		{
			get { return collection.Count; }
		}


		public IEnumerator<StronglyConnectedComponent<T>> GetEnumerator()
		{
			return collection.GetEnumerator();
		}


		public IEnumerable<StronglyConnectedComponent<T>> IndependentComponents()
		{
			// Where is evaluated lazily, so the result reflects components added before
			// enumeration.
			return this.Where(c => !c.IsCycle);
		}


		public IEnumerable<StronglyConnectedComponent<T>> Cycles()
		{
			// Components with two or more vertices, as IsCycle defines them.
			return this.Where(c => c.IsCycle);
		}

	}


}
