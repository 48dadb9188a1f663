/*
 * Graph node for the cycle finder: a value, the vertices it depends on, and the finder's working
 * Index and LowLink.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace BridaFen.CycleDetection
{
	public class Vertex<T>
	{
		internal int Index { get; set; }

		internal int LowLink { get; set; }


		public T Value { get; set; }


		public ICollection<Vertex<T>> Dependencies { get; set; }


		public Vertex()
		{
			// -1 marks the vertex as not yet visited by the finder.
			Index = -1;
			Dependencies = new List<Vertex<T>>();
		}


		public Vertex(T value)
			: this()
		{
			this.Value = value;
		}


		public Vertex(IEnumerable<Vertex<T>> dependencies)
		{
			this.Index = -1;
			// Copies the given dependencies into a new list.
			this.Dependencies = dependencies.ToList();
		}


		public Vertex(T value, IEnumerable<Vertex<T>> dependencies)
			: this(dependencies)
		{
			this.Value = value;
		}

	}

}
