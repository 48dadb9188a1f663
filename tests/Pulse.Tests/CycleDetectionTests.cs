/*
 * Builds two small graphs of Vertex dependencies for StronglyConnectedComponentFinder. The loop
 * a→b→c→a gives one cycle holding all three vertices. The chain x→y gives no cycle and two
 * independent components, one per vertex.
 */
using System.Linq;
using BridaFen.CycleDetection;
using Xunit;

namespace Pulse.Tests
{
	public class CycleDetectionTests
	{
		[Fact]
		public void FindsTheCycleInAGraphThatHasOneAndNoneInOneThatHasNone()
		{
			var a = new Vertex<string>("a");
			var b = new Vertex<string>("b");
			var c = new Vertex<string>("c");
			a.Dependencies.Add(b);
			b.Dependencies.Add(c);
			c.Dependencies.Add(a);
			var cycles = new StronglyConnectedComponentFinder<string>().DetectCycle(new[] { a, b, c }).Cycles().ToList();
			Assert.Single(cycles);
			// The values are sorted because the order within the cycle is not asserted.
			Assert.Equal(new[] { "a", "b", "c" }, cycles[0].Select(v => v.Value).OrderBy(v => v));

			var x = new Vertex<string>("x");
			var y = new Vertex<string>("y");
			x.Dependencies.Add(y);
			var found = new StronglyConnectedComponentFinder<string>().DetectCycle(new[] { x, y });
			Assert.Empty(found.Cycles());
			Assert.Equal(2, found.IndependentComponents().Count());
		}
	}
}
