/*
 * Checks the collection helpers: PriorityQueue ordering by salience, ties and dependencies;
 * DependencyGraph callbacks and registration rules; and the Traverse extension over a child
 * function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Collections;
using BridaFen.Collections.Extensions;
using Xunit;

namespace Pulse.Tests
{
	public class CollectionsTests
	{
		/// <summary>
		/// Dequeues until IsEmpty and returns the order the items came out in.
		/// </summary>
		static List<string> Drain(PriorityQueue<string> queue)
		{
			var order = new List<string>();
			while (!queue.IsEmpty)
			{
				order.Add(queue.Dequeue());
			}
			return order;
		}

		[Fact]
		public void TheQueueGivesTheMostSalientFirstAndEqualOnesInTheirOrder()
		{
			var queue = new PriorityQueue<string>();
			queue.Add("low", 1);
			queue.Add("first", 5);
			queue.Add("second", 5);
			queue.Add("raised", 2);
			// Raising "raised" from 2 to 9 puts it ahead of the two 5s, which keep the order they
			// were added in.
			queue.UpdateSalience("raised", 9);

			Assert.Equal(new[] { "raised", "first", "second", "low" }, Drain(queue));
		}

		[Fact]
		public void ADependencyLeavesTheQueueBeforeItsDependentAndCannotBeRemovedUnderIt()
		{
			var queue = new PriorityQueue<string>();
			queue.Add("other", 5);
			queue.Add("index", 1);
			// "bundle" (10) depends on "index" (1). The queue yields "index" and then "bundle"
			// ahead of "other" (5), so a dependency is pulled forward with its dependent. Removing
			// an item that is still needed, or naming a missing dependency, throws.
			queue.Add("bundle", 10, new[] { "index" });

			Assert.Throws<InvalidOperationException>(() => queue.Remove("index"));
			Assert.Throws<Exception>(() => queue.Add("orphan", 3, new[] { "missing" }));
			Assert.Equal(new[] { "index", "bundle", "other" }, Drain(queue));
		}

		[Fact]
		public void AGraphNodeFiresOnceWhenEveryDependencyIsSatisfied()
		{
			var graph = new DependencyGraph();
			var fired = new List<string>();
			// A node with no dependencies fires as soon as it is registered, and p.id is its name.
			graph.Register("config", new string[0], p => fired.Add(p.id));
			graph.Register("data", new[] { "config" }, p => fired.Add(p.id));
			graph.Register("scene", new[] { "config", "data" }, p => fired.Add(p.id));
			Assert.Equal(new[] { "config" }, fired);

			// Satisfying "data" before it has fired throws. Satisfying "config" twice still fires
			// "data" only once.
			Assert.Throws<ArgumentException>(() => graph.Satisfy("data"));
			graph.Satisfy("config");
			graph.Satisfy("config");
			Assert.Equal(new[] { "config", "data" }, fired);
			graph.Satisfy("data");
			Assert.Equal(new[] { "config", "data", "scene" }, fired);
		}

		[Fact]
		public void AGraphRefusesUnknownOrDuplicateNodesAndKeepsNodesWithDependents()
		{
			var graph = new DependencyGraph();
			graph.Register("a", new string[0], null);
			graph.Register("b", new[] { "a" }, null);

			Assert.Throws<ArgumentException>(() => graph.Register("c", new[] { "missing" }, null));
			Assert.Throws<ArgumentException>(() => graph.Register("a", new string[0], null));
			// "a" cannot be unregistered while "b" depends on it; removing "b" first frees it.
			Assert.Throws<ArgumentException>(() => graph.Unregister("a"));
			Assert.False(graph.IsRegistered("c"));
			graph.Unregister("b");
			graph.Unregister("a");
			Assert.Equal(0, graph.Count);
		}

		[Fact]
		public void TraverseYieldsEachReachableItemOnceThroughCycles()
		{
			var children = new Dictionary<int, int[]> { { 1, new[] { 2, 3 } }, { 2, new[] { 3 } }, { 3, new[] { 1 } }, { 4, new int[0] } };

			// Starting from 1, 4, 2 yields 1, then its children 2 and 3 (3's child 1 was already
			// seen), then 4. The repeated 2 is skipped, giving 1, 2, 3, 4.
			Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { 1, 4, 2 }.Traverse(i => children[i]).ToArray());
		}
	}
}
