/*
 * Loads a scene from an asset bundle one coroutine step at a time. The first MoveNext takes a
 * bundle reference from the repository; later calls wait for the bundle, find the scene in it, and
 * load it synchronously or asynchronously, single or additive. Every finishing path except
 * cancellation calls the completion callback with the error or null and then disposes the bundle
 * reference. Cancel is only a flag, checked between steps.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace BridaFen.ABLib.Internal {
	internal class LoadSceneAssetOperation : IEnumerator, ICancelableOperation {
		readonly IAssetBundleRepository _repository;
		readonly AssetDefinition _assetDefinition;
		readonly bool _loadAdditive;
		readonly bool _loadAsynchronously;
		readonly AssetBundlePriorityType _priority;
		readonly Action<float> _progressChangedAction;
		readonly Action<Exception> _completedAction;

		IAssetBundleReference _reference;
		AsyncOperation _loadSceneAsyncOp;
		Exception _error;
		bool _done;
		bool _cancelled;

		public LoadSceneAssetOperation (IAssetBundleRepository repository, AssetDefinition assetDefinition, bool loadAdditive, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressChangedAction, Action<Exception> completedAction) {
			_repository = repository;
			_assetDefinition = assetDefinition;
			_loadAdditive = loadAdditive;
			_loadAsynchronously = loadAsynchronously;
			_priority = priority;
			_progressChangedAction = progressChangedAction;
			_completedAction = completedAction;
		}
		#region IEnumerator Members
		object IEnumerator.Current {
			get {
				return null;
			}
		}
		void IEnumerator.Reset () {
			if (_reference != null) {
				_reference.Dispose ();
			}
			_loadSceneAsyncOp = null;
			_reference = null;
			_error = null;
			_done = false;
			_cancelled = false;
		}
		bool IEnumerator.MoveNext () {
			if (_done) {
				return false;
			}
			// A cancel before the first step ends the operation without a callback and without
			// touching the repository.
			if (_reference == null) {
				if (_cancelled) {
					return false;
				}
				_reference = _repository.Get (_assetDefinition.bundleDefinition, _priority);
				if (_reference.Resource.IsCompleted) {
					if (_progressChangedAction != null) {
						_progressChangedAction (1f);
					}
				} else {
					_reference.Resource.ProgressChanged += (r, p) => {
						if (_progressChangedAction != null) {
							_progressChangedAction (p);
						}
					};
				}
				return true;
			}
			// Cancellation stops the wait, so a cancelled load falls through to the error check
			// and then to the silent exit below.
			if (!_reference.Resource.IsCompleted && !_cancelled) {
				return true;
			}
			_error = _reference.Resource.Error;
			if (_error != null) {
				_done = true;
				// The finally releases the reference even if the callback throws.
				try {
					if (_completedAction != null) {
						_completedAction (_error);
					}
				} finally {
					_reference.Dispose ();
					_reference = null;
				}
				return false;
			}
			// A load cancelled before the scene load starts disposes the reference silently, without the completion callback.
			if (_cancelled && _loadSceneAsyncOp == null) {
				_done = true;
				_reference.Dispose ();
				_reference = null;
				return false;
			}
			var bundle = _reference.Resource.AssetBundle;
			if (_loadAsynchronously) {
				if (_loadSceneAsyncOp == null) {
					var scenePaths = bundle.GetAllScenePaths ();
					foreach (var path in scenePaths) {
						var name = Path.GetFileNameWithoutExtension (path);
						// A non-empty assetName is matched against the scene file name without
						// extension; otherwise assetPath must equal the full scene path. Both
						// comparisons ignore case, so 'Assets/Scenes/Level1.unity' matches
						// assetName 'level1'. The scene is then loaded by that file name.
						bool isMatch = !string.IsNullOrEmpty (_assetDefinition.assetName) ? name.Equals (_assetDefinition.assetName, StringComparison.OrdinalIgnoreCase) : path.Equals (_assetDefinition.assetPath, StringComparison.OrdinalIgnoreCase);
						if (!isMatch) {
							continue;
						}
						if (_loadAdditive) {
							_loadSceneAsyncOp = SceneManager.LoadSceneAsync (name, LoadSceneMode.Additive);
						} else {
							_loadSceneAsyncOp = SceneManager.LoadSceneAsync (name, LoadSceneMode.Single);
						}
						break;
					}
					// With no match the error is set, and the null operation skips the wait below,
					// so the callback receives the not-found error.
					if (_loadSceneAsyncOp == null) {
						_error = new Exception (string.Format ("Scene {0} not found in bundle {1}", _assetDefinition.assetName ?? _assetDefinition.assetPath, _assetDefinition.bundleDefinition));
					}
				}
				// Once the async load has started, it is waited out even if Cancel is called, and
				// then completes normally.
				if (_loadSceneAsyncOp != null && !_loadSceneAsyncOp.isDone) {
					return true;
				}
			} else {
				// Exceptions from the synchronous load become the operation's error instead of
				// being thrown out of MoveNext.
				try {
					var scenePaths = bundle.GetAllScenePaths ();
					bool goodPath = false;
					foreach (var path in scenePaths) {
						var name = Path.GetFileNameWithoutExtension (path);
						bool isMatch = !string.IsNullOrEmpty (_assetDefinition.assetName) ? name.Equals (_assetDefinition.assetName, StringComparison.OrdinalIgnoreCase) : path.Equals (_assetDefinition.assetPath, StringComparison.OrdinalIgnoreCase);
						if (!isMatch) {
							continue;
						}
						if (_loadAdditive) {
							SceneManager.LoadScene (name, LoadSceneMode.Additive);
						} else {
							SceneManager.LoadScene (name, LoadSceneMode.Single);
						}
						goodPath = true;
						break;
					}
					if (!goodPath) {
						_error = new Exception (string.Format ("Scene {0} not found in bundle {1}", _assetDefinition.assetName ?? _assetDefinition.assetPath, _assetDefinition.bundleDefinition));
					}
				} catch (Exception ex) {
					_error = ex;
				}
			}
			// _error is null on success, so the callback signals success by receiving null.
			_done = true;
			try {
				if (_completedAction != null) {
					_completedAction (_error);
				}
			} finally {
				_reference.Dispose ();
				_reference = null;
			}
			return false;
		}
		#endregion

		#region ICancelableOperation implementation
		public void Cancel () {
			_cancelled = true;
		}
		#endregion
	}
}
