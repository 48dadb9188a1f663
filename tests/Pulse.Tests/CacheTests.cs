/*
 * Puts both caches through the same cycle. Initialize takes a callback that receives each name
 * when its resource is handed back. AddResource stores a resource under a name, and Register and
 * Unregister work on the resource value, not the name. RefCountCache frees an entry on its last
 * release, and MRUCache frees idle entries after a set time or when it needs room.
 */
using System;
using System.Collections.Generic;
using BridaFen.CacheModule;
using Xunit;

namespace Pulse.Tests
{
	public class CacheTests
	{
		[Fact]
		public void ARefCountedResourceIsHandedBackWhenItsLastHolderLetsGo()
		{
			var returned = new List<string>();
			var cache = new RefCountCache<string, string>();
			cache.Initialize((name, resource) => returned.Add(name));
			cache.AddResource("card", "CARD");
			// Adding counts as one hold, so together with this Register two releases are needed:
			// after the first, nothing is returned and TryRemoveResource still fails.
			cache.RegisterResource("CARD");

			Assert.False(cache.TryRemoveResource("CARD"));
			cache.UnregisterResource("CARD");
			Assert.Empty(returned);
			cache.UnregisterResource("CARD");

			Assert.Equal(new[] { "card" }, returned);
			string resource;
			Assert.False(cache.GetResource("card", out resource));
		}

		[Fact]
		public void AnIdleMruEntryExpiresOnlyAfterItsTimeUnlessItIsTakenAgain()
		{
			var returned = new List<string>();
			// With 0 and 1f, idle entries only expire over time. After 0.5, "a" and "b" both stay.
			// After another 0.6, 1.1 in total, "a" is handed back, while "b" survives because it
			// was registered again.
			var cache = new MRUCache<string, string>(0, 1f);
			cache.Initialize((name, resource) => returned.Add(name));
			cache.AddResource("a", "A");
			cache.AddResource("b", "B");
			cache.UnregisterResource("A");
			cache.UnregisterResource("B");
			cache.RegisterResource("B");

			cache.Tick(0.5f);
			Assert.Empty(returned);
			cache.Tick(0.6f);
			Assert.Equal(new[] { "a" }, returned);
			string resource;
			Assert.True(cache.GetResource("b", out resource));
		}

		[Fact]
		public void AFullMruCacheMakesRoomFromIdleEntriesAndRefusesWhenAllAreHeld()
		{
			var returned = new List<string>();
			// With 2 and 10f, each entry weighs one. A third add throws while both entries are
			// held, and once "A" is released, adding "c" evicts "a" and TotalWeight stays 2.
			var cache = new MRUCache<string, string>(2, 10f);
			cache.Initialize((name, resource) => returned.Add(name));
			cache.AddResource("a", "A");
			cache.AddResource("b", "B");

			Assert.Throws<Exception>(() => cache.AddResource("c", "C"));

			cache.UnregisterResource("A");
			cache.AddResource("c", "C");
			Assert.Equal(new[] { "a" }, returned);
			Assert.Equal(2, cache.TotalWeight);
		}
	}
}
