using System;
using UnityEngine;

namespace BridaFen.ABLib {
	/// <summary>
	/// Asset bundle service.
	/// </summary>
	public interface IAssetBundleService : IDisposable {
		/// <summary>
		/// Front door for loading bundle content. Every call returns a handle whose Cancel stops
		/// the pending work.
		/// </summary>
		IAssetBundleRepository AssetBundleRepository { get; }
		IAssetDefinitionRepository AssetDefinitionRepository { get; }

		/// <summary>
		/// Preload the asset specified by the name.
		/// </summary>
		ICancelableOperation PreloadAsset<T>(string assetBundleName, string assetName, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception> callback = null);
	
		/// <summary>
		/// Preload the asset specified by the path.
		/// </summary>
		ICancelableOperation PreloadAsset(string assetPath, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception> callback = null);
		
		/// <summary>
		/// Preload multiple assets specified by the names.
		/// </summary>
		ICancelableOperation PreloadAssets(string[] assetBundleNames, string[] assetNames, Type[] assetTypes, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception[]> callback = null);
	
		/// <summary>
		/// Preload multiple assets specified by the paths.
		/// </summary>
		ICancelableOperation PreloadAssets(string[] assetPaths, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception[]> callback = null);
		
		/// <summary>
		/// Preload the scene specified by the name.
		/// </summary>
		ICancelableOperation PreloadScene(string assetBundleName, string assetName, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception> callback = null);
	
		/// <summary>
		/// Preload the scene specified by the path.
		/// </summary>
		ICancelableOperation PreloadScene(string assetPath, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception> callback = null);
		
		/// <summary>
		/// Preload multiple scenes specified by the names.
		/// </summary>
		ICancelableOperation PreloadScenes(string[] assetBundleNames, string[] assetNames, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception[]> callback = null);
	
		/// <summary>
		/// Preload multiple scenes specified by the paths.
		/// </summary>
		ICancelableOperation PreloadScenes(string[] assetPaths, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception[]> callback = null);

		/// <summary>
		/// Instantiate the asset specified by the name.
		/// </summary>
		ICancelableOperation InstantiateAsset<T>(string assetBundleName, string assetName, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback) where T : UnityEngine.Object;

		/// <summary>
		/// Instantiate the asset specified by the path.
		/// </summary>
		ICancelableOperation InstantiateAsset<T>(string assetPath, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback) where T : UnityEngine.Object;

		/// <summary>
		/// Instantiate the asset specified by the name.
		/// </summary>
		ICancelableOperation InstantiateAsset<T>(string assetBundleName, string assetName, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object;

		/// <summary>
		/// Instantiate the asset specified by the path.
		/// </summary>
		ICancelableOperation InstantiateAsset<T>(string assetPath, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object;

		/// <summary>
		/// Instantiate the sub asset specified by the name.
		/// </summary>
		ICancelableOperation InstantiateSubAsset<T>(string assetBundleName, string assetName, string subAssetName, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback) where T : UnityEngine.Object;

		/// <summary>
		/// Instantiate the sub asset specified by the path.
		/// </summary>
		ICancelableOperation InstantiateSubAsset<T>(string assetPath, string subAssetName, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback) where T : UnityEngine.Object;

		/// <summary>
		/// Instantiate the sub asset specified by the name.
		/// </summary>
		ICancelableOperation InstantiateSubAsset<T>(string assetBundleName, string assetName, string subAssetName, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object;

		/// <summary>
		/// Instantiate the sub asset specified by the path.
		/// </summary>
		ICancelableOperation InstantiateSubAsset<T>(string assetPath, string subAssetName, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object;

		/// <summary>
		/// Instantiate the sub assets specified by the names.
		/// </summary>
		ICancelableOperation InstantiateSubAssets<T>(string assetBundleName, string assetName, string[] subAssetNames, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T[]> callback) where T : UnityEngine.Object;

		/// <summary>
		/// Instantiate the sub assets specified by the paths.
		/// </summary>
		ICancelableOperation InstantiateSubAssets<T>(string assetPath, string[] subAssetNames, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T[]> callback) where T : UnityEngine.Object;

		/// <summary>
		/// Instantiate the sub assets specified by the name.
		/// </summary>
		ICancelableOperation InstantiateSubAssets<T>(string assetBundleName, string assetName, string[] subAssetNames, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T[]> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object;

		/// <summary>
		/// Instantiate the sub assets specified by the path.
		/// </summary>
		ICancelableOperation InstantiateSubAsset<T>(string assetPath, string[] subAssetNames, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T[]> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object;

		/// <summary>
		/// Load the scene specified by the name.
		/// </summary>
		ICancelableOperation LoadScene(string assetBundleName, string assetName, bool additive, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception> callback);

		/// <summary>
		/// Load the scene specified by the path.
		/// </summary>
		ICancelableOperation LoadScene(string assetPath, bool additive, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception> callback);
	}
}
