/*
 * Finds strongly connected components with Tarjan's algorithm, searching depth first over each
 * vertex's Dependencies. Index and LowLink are written onto the vertices, so a vertex visited by
 * an earlier run is skipped unless its Index is reset to -1. A component is added only after every
 * component it depends on.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace BridaFen.CycleDetection
{
	public class StronglyConnectedComponentFinder<T>
	{
		StronglyConnectedComponentList<T> stronglyConnectedComponents;
		Stack<Vertex<T>> stack;
		int index;


		public StronglyConnectedComponentFinder()
		{
		}


		public StronglyConnectedComponentList<T> DetectCycle(IEnumerable<Vertex<T>> graph)
		{
			stronglyConnectedComponents = new StronglyConnectedComponentList<T>();

			index = 0;
			stack = new Stack<Vertex<T>>();

			foreach( Vertex<T> v in graph ) {
				if( v.Index < 0 ) {
					StrongConnect(v);
				}
			}

			return stronglyConnectedComponents;
		}


		private void StrongConnect(Vertex<T> v)
		{
			v.Index = index;
			v.LowLink = index;
			index++;
			stack.Push(v);
			foreach( Vertex<T> w in v.Dependencies ) {
				if( w.Index < 0 ) {
					StrongConnect(w);
					v.LowLink = Math.Min(v.LowLink, w.LowLink);
				} else if( stack.Contains(w) ) {
					// w is still on the stack, so it belongs to the component being built, and its
					// Index can lower v's LowLink.
					v.LowLink = Math.Min(v.LowLink, w.Index);
				}
			}
			// v is the root of its component; popping down to v yields exactly that component.
			if( v.LowLink == v.Index ) {
				var scc = new StronglyConnectedComponent<T>();
				Vertex<T> w;
				do {
					w = stack.Pop();
					scc.Add(w);
				} while( v != w );
				stronglyConnectedComponents.Add(scc);
			}
		}

	}

}
