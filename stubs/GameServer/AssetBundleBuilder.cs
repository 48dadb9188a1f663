// Stand-in for the game server and CDN: the asset-bundle files it serves, written with the client's own
// serializers: the gzipped index, the gzipped platform manifest and a bundle for each asset the master data
// names, whose bytes list their asset paths (blank art), each listed in the manifest with the checksum of its bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using BridaFen.ABLib;
using BridaFen.ABLib.Internal;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.GZip;
using UnityEngine;

namespace Pulse.GameServer
{
	public static class AssetBundleBuilder
	{
		public const string Platform = "Android";

		// The files under assetbundles/<asset version>/, by their path there, for the master data as built.
		public static Dictionary<string, byte[]> Build()
		{
			var files = new Dictionary<string, byte[]>();
			var entries = new List<AssetEntry>();
			var manifestEntries = new List<AssetBundleManifestEntry>();
			foreach (long id in MasterDataBuilder.Tables.Character.Keys)
			{
				foreach (var resolution in new[] { CharacterConstants.CardResolution.Low_Res, CharacterConstants.CardResolution.High_Res })
				{
					string bundle = AssetPath.GetCharacterAssetBundleName(id, resolution);
					string assetPath = string.Format("Assets/Characters/{0}/{1}.prefab", id, AssetPath.GetCharacterAssetPathByResolution(resolution));
					entries.Add(new AssetEntry(bundle, bundle, assetPath, typeof(GameObject)));
					byte[] bytes = Encoding.UTF8.GetBytes(assetPath.ToLowerInvariant() + "\n");
					files[Platform + "/" + bundle] = bytes;
					manifestEntries.Add(new AssetBundleManifestEntry(bundle, (uint)bytes.Length, Crc(bytes)));
				}
			}
			// Each world's prefab, and each region's node and stage map.
			var stageBundles = MasterDataBuilder.Tables.World.Keys.ToDictionary(world => AssetPath.GetWorldPrefabBundleName(world), world => AssetPath.GetWorldPrefabAssetName(world));
			foreach (long region in MasterDataBuilder.Tables.Region.Keys)
			{
				stageBundles[AssetPath.GetRegionNodePrefabBundleName(region)] = AssetPath.GetRegionNodePrefabAssetName(region);
				stageBundles[AssetPath.GetStageMapPrefabBundleName(region)] = AssetPath.GetStageMapPrefabAssetName(region);
			}
			// And the banners' prefabs, which the home screen's carousel loads by banner id and file.
			var bannerBundles = MasterDataBuilder.BannerFiles.ToDictionary(banner => AssetPath.GetBannerAssetBundleName(banner.Key), banner => "Assets/AssetBundles/Banners/" + AssetPath.GetBannerAssetPath(banner.Value) + ".prefab");
			foreach (var stageBundle in stageBundles.ToDictionary(map => map.Key, map => "Assets/AssetBundles/Maps/" + map.Value + ".prefab").Concat(bannerBundles))
			{
				string assetPath = stageBundle.Value;
				entries.Add(new AssetEntry(stageBundle.Key, stageBundle.Key, assetPath, typeof(GameObject)));
				byte[] bytes = Encoding.UTF8.GetBytes(assetPath.ToLowerInvariant() + "\n");
				files[Platform + "/" + stageBundle.Key] = bytes;
				manifestEntries.Add(new AssetBundleManifestEntry(stageBundle.Key, (uint)bytes.Length, Crc(bytes)));
			}
			var index = new AssetEntryIndex();
			var map = new Dictionary<AssetEntry, int>();
			foreach (var entry in entries)
			{
				index.Add(entry);
				map[entry] = map.Count;
			}
			files[AssetBundleLoadConfiguration.IndexFileName] = Gzip(writer =>
			{
				writer.Write(AssetEntryRepository.SCHEMA_VERSION);
				writer.Write(entries.Count);
				entries.ForEach(entry => entry.Serialize(writer));
				index.Serialize(map, writer);
			});
			files[Platform + "/" + AssetBundleLoadConfiguration.ManifestFileName] = Gzip(writer => new BridaFen.ABLib.AssetBundleManifest(manifestEntries.ToArray()).Serialize(writer));
			return files;
		}

		static byte[] Gzip(Action<BinaryWriter> write)
		{
			using (var stream = new MemoryStream())
			{
				using (var gzip = new GZipOutputStream(stream))
				using (var writer = new BinaryWriter(gzip))
				{
					write(writer);
				}
				return stream.ToArray();
			}
		}

		static uint Crc(byte[] data)
		{
			var crc = new Crc32();
			crc.Update(data);
			return (uint)crc.Value;
		}
	}
}
