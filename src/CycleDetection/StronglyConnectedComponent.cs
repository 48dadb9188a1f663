/*
 * Ordered collection of the vertices in one strongly connected component, filled by the finder.
 */
using System.Collections;
using System.Collections.Generic;


namespace BridaFen.CycleDetection
{
	public class StronglyConnectedComponent<T> : IEnumerable<Vertex<T>>
	{
		LinkedList<Vertex<T>> list;

		public StronglyConnectedComponent()
		{
			list = new LinkedList<Vertex<T>>();
		}


		public StronglyConnectedComponent(IEnumerable<Vertex<T>> collection)
		{
			this.list = new LinkedList<Vertex<T>>(collection);
		}


		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return list.GetEnumerator();
		}


		public void Add(Vertex<T> vertex)
		{
			list.AddLast(vertex);
		}


		public IEnumerator<Vertex<T>> GetEnumerator()
		{
			return list.GetEnumerator();
		}


		public int Count
		{
			get { return list.Count; }
		}


		public bool IsCycle
		{
			// Only components with two or more vertices count; a single vertex that depends on
			// itself still gives false.
			get { return list.Count > 1; }
		}

	}

}
