/*
 * Unity component that serves as the front of the asset bundle library. Each call resolves its
 * asset, by path or by bundle and name, to an AssetDefinition, and builds the matching operation
 * around the bundle repository. It starts that operation as a coroutine on this component and
 * returns the same object so the caller can cancel it. Setup must come before any other call.
 * Single-result overloads turn their callbacks into the array forms the operations expect, through
 * First. Lookup failures throw at once, before anything is started.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace BridaFen.ABLib.Internal {
	/// <summary>
	/// Resolves each asset to its bundle and runs the operation that loads it on this component's
	/// coroutines.
	/// </summary>
	public class AssetBundleService : MonoBehaviour, IAssetBundleService {
		/// <summary>
		/// When set, every operation request fails in Run with NotSupportedException.
		/// </summary>
		bool _simulate;

		public IAssetBundleRepository AssetBundleRepository { get; private set; }
		public IAssetDefinitionRepository AssetDefinitionRepository { get; private set; }

		/// <summary>
		/// Must be called before any request, because every method reads both repositories without
		/// checking them for null.
		/// </summary>
		public void Setup (IAssetBundleRepository assetBundleRepository, IAssetDefinitionRepository assetDefinitionRepository, bool simulate) {
			AssetBundleRepository = assetBundleRepository;
			AssetDefinitionRepository = assetDefinitionRepository;
			_simulate = simulate;
		}

		/// <summary>
		/// Coroutines are stopped before the repository is cleared, so no running operation steps
		/// again against bundles that Clear has just unloaded.
		/// </summary>
		public void Dispose () {
			StopAllCoroutines ();
			if (AssetBundleRepository != null) {
				AssetBundleRepository.Clear ();
			}
			Destroy (this);
		}

		/// <summary>
		/// The operation is both the coroutine and the handle the caller gets back. In simulate
		/// mode nothing is started, and the call throws instead.
		/// </summary>
		T Run<T> (T operation) where T : IEnumerator, ICancelableOperation {
			if (_simulate) {
				throw new NotSupportedException ("Asset bundles are not simulated here");
			}
			StartCoroutine (operation);
			return operation;
		}

		/// <summary>
		/// Turns a per-asset error array into a single error: the first non-null one, or null when
		/// every asset succeeded. A null callback makes this adapter do nothing.
		/// </summary>
		static Action<Exception[]> First (Action<Exception> callback) {
			return errors => {
				if (callback != null) {
					callback (errors.FirstOrDefault (e => e != null));
				}
			};
		}

		/// <summary>
		/// Hands on only the first instance, or null when no array came back, so single-asset calls
		/// get a plain object.
		/// </summary>
		static Action<Exception, T[]> First<T> (Action<Exception, T> callback) where T : UnityEngine.Object {
			return (e, assets) => {
				if (callback != null) {
					callback (e, assets != null ? assets[0] : null);
				}
			};
		}

		/// <summary>
		/// Looks up a scene by bundle and asset name, with UnityEngine.Object as the asset type.
		/// </summary>
		AssetDefinition Scene (string assetBundleName, string assetName) {
			return AssetDefinitionRepository.Get (assetBundleName, assetName, typeof(UnityEngine.Object));
		}

		/// <summary>
		/// Preloads one typed asset found by bundle and asset name. The priority defaults to
		/// Background, and any error reaches the single-error callback.
		/// </summary>
		public ICancelableOperation PreloadAsset<T> (string assetBundleName, string assetName, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception> callback = null) {
			return Run (new PreloadAssetsOperation (AssetBundleRepository, new[] { AssetDefinitionRepository.Get<T> (assetBundleName, assetName) }, priority, progressCallback, First (callback)));
		}

		/// <summary>
		/// The asset is found by its path in the index rather than by bundle and name.
		/// </summary>
		public ICancelableOperation PreloadAsset (string assetPath, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception> callback = null) {
			return Run (new PreloadAssetsOperation (AssetBundleRepository, new[] { AssetDefinitionRepository.Get (assetPath) }, priority, progressCallback, First (callback)));
		}

		/// <summary>
		/// The three arrays are parallel: entry i of the bundle and type arrays goes with asset
		/// name i. Shorter bundle or type arrays throw IndexOutOfRangeException while the
		/// definitions are being built.
		/// </summary>
		public ICancelableOperation PreloadAssets (string[] assetBundleNames, string[] assetNames, Type[] assetTypes, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception[]> callback = null) {
			var definitions = assetNames.Select ((n, i) => AssetDefinitionRepository.Get (assetBundleNames[i], n, assetTypes[i])).ToArray ();
			return Run (new PreloadAssetsOperation (AssetBundleRepository, definitions, priority, progressCallback, callback));
		}

		/// <summary>
		/// Each path is resolved before the operation starts, so one unknown path throws and
		/// nothing is preloaded.
		/// </summary>
		public ICancelableOperation PreloadAssets (string[] assetPaths, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception[]> callback = null) {
			return Run (new PreloadAssetsOperation (AssetBundleRepository, assetPaths.Select (p => AssetDefinitionRepository.Get (p)).ToArray (), priority, progressCallback, callback));
		}

		/// <summary>
		/// A scene is preloaded like any other asset; only its bundle has to be loaded.
		/// </summary>
		public ICancelableOperation PreloadScene (string assetBundleName, string assetName, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception> callback = null) {
			return Run (new PreloadAssetsOperation (AssetBundleRepository, new[] { Scene (assetBundleName, assetName) }, priority, progressCallback, First (callback)));
		}

		/// <summary>
		/// A path lookup has no type, so preloading a scene by path is the same as preloading an
		/// asset by path.
		/// </summary>
		public ICancelableOperation PreloadScene (string assetPath, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception> callback = null) {
			return PreloadAsset (assetPath, priority, progressCallback, callback);
		}

		/// <summary>
		/// Bundle names and scene names are parallel arrays, matched by index.
		/// </summary>
		public ICancelableOperation PreloadScenes (string[] assetBundleNames, string[] assetNames, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception[]> callback = null) {
			var definitions = assetNames.Select ((n, i) => Scene (assetBundleNames[i], n)).ToArray ();
			return Run (new PreloadAssetsOperation (AssetBundleRepository, definitions, priority, progressCallback, callback));
		}

		/// <summary>
		/// Scenes given by path go through the same preload as assets given by path.
		/// </summary>
		public ICancelableOperation PreloadScenes (string[] assetPaths, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception[]> callback = null) {
			return PreloadAssets (assetPaths, priority, progressCallback, callback);
		}

		/// <summary>
		/// A null list of sub asset names makes the operation load and instantiate the main asset.
		/// The callback gets the single instance.
		/// </summary>
		public ICancelableOperation InstantiateAsset<T> (string assetBundleName, string assetName, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback) where T : UnityEngine.Object {
			return Run (new InstantiateSubAssetsOperation<T> (AssetBundleRepository, AssetDefinitionRepository.Get<T> (assetBundleName, assetName), null, loadAsynchronously, priority, progressCallback, First (callback)));
		}

		/// <summary>
		/// The typed callback receives the instance, cast to T, once the path lookup resolves its
		/// bundle.
		/// </summary>
		public ICancelableOperation InstantiateAsset<T> (string assetPath, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback) where T : UnityEngine.Object {
			return Run (new InstantiateSubAssetsOperation<T> (AssetBundleRepository, AssetDefinitionRepository.Get (assetPath), null, loadAsynchronously, priority, progressCallback, First (callback)));
		}

		/// <summary>
		/// The instance is created at the given position and rotation instead of the asset's own
		/// transform.
		/// </summary>
		public ICancelableOperation InstantiateAsset<T> (string assetBundleName, string assetName, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object {
			return Run (new InstantiateSubAssetsOperation<T> (AssetBundleRepository, AssetDefinitionRepository.Get<T> (assetBundleName, assetName), null, loadAsynchronously, priority, progressCallback, First (callback), position, rotation));
		}

		/// <summary>
		/// Same as the path form above, with the instance placed at the given position and
		/// rotation.
		/// </summary>
		public ICancelableOperation InstantiateAsset<T> (string assetPath, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object {
			return Run (new InstantiateSubAssetsOperation<T> (AssetBundleRepository, AssetDefinitionRepository.Get (assetPath), null, loadAsynchronously, priority, progressCallback, First (callback), position, rotation));
		}

		/// <summary>
		/// Loads one named object from the bundle of the given asset and instantiates it, rather
		/// than instantiating the main asset.
		/// </summary>
		public ICancelableOperation InstantiateSubAsset<T> (string assetBundleName, string assetName, string subAssetName, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback) where T : UnityEngine.Object {
			return Run (new InstantiateSubAssetsOperation<T> (AssetBundleRepository, AssetDefinitionRepository.Get<T> (assetBundleName, assetName), new[] { subAssetName }, loadAsynchronously, priority, progressCallback, First (callback)));
		}

		/// <summary>
		/// The path picks the bundle, and the sub asset name picks the object to load from it.
		/// </summary>
		public ICancelableOperation InstantiateSubAsset<T> (string assetPath, string subAssetName, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback) where T : UnityEngine.Object {
			return Run (new InstantiateSubAssetsOperation<T> (AssetBundleRepository, AssetDefinitionRepository.Get (assetPath), new[] { subAssetName }, loadAsynchronously, priority, progressCallback, First (callback)));
		}

		/// <summary>
		/// Same as the single sub asset call, with the instance placed at the given position and
		/// rotation.
		/// </summary>
		public ICancelableOperation InstantiateSubAsset<T> (string assetBundleName, string assetName, string subAssetName, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object {
			return Run (new InstantiateSubAssetsOperation<T> (AssetBundleRepository, AssetDefinitionRepository.Get<T> (assetBundleName, assetName), new[] { subAssetName }, loadAsynchronously, priority, progressCallback, First (callback), position, rotation));
		}

		/// <summary>
		/// Path form of the placed single sub asset call.
		/// </summary>
		public ICancelableOperation InstantiateSubAsset<T> (string assetPath, string subAssetName, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object {
			return Run (new InstantiateSubAssetsOperation<T> (AssetBundleRepository, AssetDefinitionRepository.Get (assetPath), new[] { subAssetName }, loadAsynchronously, priority, progressCallback, First (callback), position, rotation));
		}

		/// <summary>
		/// The callback receives one instance per name, in the order the names are given.
		/// </summary>
		public ICancelableOperation InstantiateSubAssets<T> (string assetBundleName, string assetName, string[] subAssetNames, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T[]> callback) where T : UnityEngine.Object {
			return Run (new InstantiateSubAssetsOperation<T> (AssetBundleRepository, AssetDefinitionRepository.Get<T> (assetBundleName, assetName), subAssetNames, loadAsynchronously, priority, progressCallback, callback));
		}

		/// <summary>
		/// Path form of the array call; the callback receives the instances in name order.
		/// </summary>
		public ICancelableOperation InstantiateSubAssets<T> (string assetPath, string[] subAssetNames, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T[]> callback) where T : UnityEngine.Object {
			return Run (new InstantiateSubAssetsOperation<T> (AssetBundleRepository, AssetDefinitionRepository.Get (assetPath), subAssetNames, loadAsynchronously, priority, progressCallback, callback));
		}

		/// <summary>
		/// Every instance is created at the same position and rotation.
		/// </summary>
		public ICancelableOperation InstantiateSubAssets<T> (string assetBundleName, string assetName, string[] subAssetNames, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T[]> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object {
			return Run (new InstantiateSubAssetsOperation<T> (AssetBundleRepository, AssetDefinitionRepository.Get<T> (assetBundleName, assetName), subAssetNames, loadAsynchronously, priority, progressCallback, callback, position, rotation));
		}

		/// <summary>
		/// Takes an array of names despite the singular method name, and passes the array callback
		/// through unchanged.
		/// </summary>
		public ICancelableOperation InstantiateSubAsset<T> (string assetPath, string[] subAssetNames, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T[]> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object {
			return Run (new InstantiateSubAssetsOperation<T> (AssetBundleRepository, AssetDefinitionRepository.Get (assetPath), subAssetNames, loadAsynchronously, priority, progressCallback, callback, position, rotation));
		}

		/// <summary>
		/// Loads the scene from its bundle, either added to the open scenes or replacing them, as
		/// additive says.
		/// </summary>
		public ICancelableOperation LoadScene (string assetBundleName, string assetName, bool additive, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception> callback) {
			return Run (new LoadSceneAssetOperation (AssetBundleRepository, Scene (assetBundleName, assetName), additive, loadAsynchronously, priority, progressCallback, callback));
		}

		/// <summary>
		/// The scene is found by path, so the index alone decides which bundle holds it.
		/// </summary>
		public ICancelableOperation LoadScene (string assetPath, bool additive, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception> callback) {
			return Run (new LoadSceneAssetOperation (AssetBundleRepository, AssetDefinitionRepository.Get (assetPath), additive, loadAsynchronously, priority, progressCallback, callback));
		}
	}
}
