/*
 * Writes a one-bundle asset store to a temporary folder (an index file, and under "test" a
 * manifest and the bundle), then starts the asset bundle service on it through a file URL. The
 * test checks that the service lists the bundle, maps the asset to it and instantiates the asset.
 * Create hands the service back through its out parameter and returns the error the factory
 * reported; the test expects none.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using BridaFen.ABLib;
using BridaFen.ABLib.Internal;
using BridaFen.CacheModule;
using BridaFen.DownloadModule.WWW;
using UnityEngine;
using Xunit;


namespace Pulse.Tests
{
	public class AssetBundleTests
	{
		static byte[] Write(Action<BinaryWriter> write)
		{
			using (var stream = new MemoryStream())
			{
				using (var writer = new BinaryWriter(stream))
				{
					write(writer);
				}
				return stream.ToArray();
			}
		}

		static Exception Create(out IAssetBundleService service)
		{
			// A fresh folder name for each run, so runs never read files another run wrote.
			var folder = Path.Combine(Path.GetTempPath(), "cdn-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(folder, "test"));
			var entry = new AssetEntry("cards", "cards", "Assets/Cards/card_001.prefab", typeof(GameObject));
			var index = new AssetEntryIndex();
			index.Add(entry);
			var indexBytes = Write(w =>
			{
				w.Write(1u);
				w.Write(1);
				entry.Serialize(w);
				// The dictionary gives each entry its position in the index, here 0 for the only
				// entry.
				index.Serialize(new System.Collections.Generic.Dictionary<AssetEntry, int> { { entry, 0 } }, w);
			});
			var bundleBytes = Encoding.UTF8.GetBytes("assets/cards/card_001.prefab\n");
			// The size in the manifest is the bundle file's byte count, so the two agree.
			var manifestBytes = Write(w => new BridaFen.ABLib.AssetBundleManifest(new[] { new AssetBundleManifestEntry("cards", (uint)bundleBytes.Length, 1) }).Serialize(w));
			File.WriteAllBytes(Path.Combine(folder, "index"), indexBytes);
			File.WriteAllBytes(Path.Combine(folder, "test", "manifest"), manifestBytes);
			File.WriteAllBytes(Path.Combine(folder, "test", "cards"), bundleBytes);

			var downloadService = DownloadService.Factory.Create(new GameObject("cdn"), 4);
			Exception error = null;
			IAssetBundleService created = null;
			bool done = false;
			AssetBundleServiceFactory.Create(downloadService, downloadService, "file://" + folder, "index", false, 0, "manifest", false, 0, "test", null, new RefCountCache<string, IAssetBundleResource>(), 2, false, (e, s) =>
			{
				error = e;
				created = s;
				done = true;
			});
			// Fails the test if the factory's callback has not come within the limit that RunUntil
			// is given.
			Assert.True(EngineLoop.RunUntil(() => done, 300));
			service = created;
			return error;
		}

		[Fact]
		public void TheServiceReportsTheBundlesAndResolvesAnAssetToItsBundle()
		{
			IAssetBundleService service;
			Assert.Null(Create(out service));
			Assert.Equal(new[] { "cards" }, service.AssetDefinitionRepository.DefinitionRepository.GetAllNames().ToArray());
			Assert.Equal("cards", service.AssetDefinitionRepository.Get<GameObject>("cards", "card_001").bundleDefinition.name);

			GameObject card = null;
			bool loaded = false;
			// The asset is asked for by bundle name and by its short name, which the index takes
			// from the prefab path.
			service.InstantiateAsset<GameObject>("cards", "card_001", false, AssetBundlePriorityType.High, null, (e, o) =>
			{
				Assert.Null(e);
				card = o;
				loaded = true;
			});
			Assert.True(EngineLoop.RunUntil(() => loaded, 300));
			Assert.NotNull(card);
		}
	}
}
