/*
 * Lists all asset entries and finds one by path, or by bundle name, asset name and type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace BridaFen.ABLib {
	public interface IAssetEntryRepository {
		IEnumerable<AssetEntry> Entries { get; }
		AssetEntry Get(string assetPath);
		AssetEntry Get<T>(string bundleName, string assetName);
		AssetEntry Get(string bundleName, string assetName, Type assetType);
	}
}
