/*
 * Resolves asset definitions either by a single asset path or by bundle name, asset name and type,
 * with the type given as a Type or as a generic argument.
 */
using System;
using UnityEngine;

namespace BridaFen.ABLib {
	public interface IAssetDefinitionRepository {
		IAssetBundleDefinitionRepository DefinitionRepository { get; }
		IAssetEntryRepository EntryRepository { get; }

		AssetDefinition Get(string assetPath);
		AssetDefinition Get(string bundleName, string assetName, Type type);
		AssetDefinition Get<T>(string bundleName, string assetName);
	}
}
