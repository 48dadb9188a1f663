/*
 * Runs as a coroutine state machine, doing one step per call. The first call gets a bundle
 * reference. Later calls wait for the bundle, or for cancellation, and optionally for an
 * asynchronous load. The last step instantiates the asset and reports the result once. On every
 * path that ends after the reference was taken, the reference is disposed, and cancellation before
 * the bundle is ready ends with no callback.
 */
using System;
using System.Collections;
using UnityEngine;

namespace BridaFen.ABLib.Internal {
	internal partial class InstantiateSubAssetsOperation<T> {
		/// <summary>
		/// Gets the bundle, waits for it, loads the asset (or each named sub asset) and hands over
		/// instances of them; a null sub asset name stands for the asset itself.
		/// </summary>
		bool IEnumerator.MoveNext () {
			if (_done) {
				return false;
			}
			// No reference means this is the first step, unless the operation was cancelled before
			// it began.
			if (_reference == null) {
				if (_cancelled) {
					return false;
				}
				_reference = _repository.Get (_assetDefinition.bundleDefinition, _priority);
				// A bundle already complete raises no more progress events, so full progress is
				// reported directly.
				if (_reference.Resource.IsCompleted) {
					HandleProgressChanged (_reference.Resource, 1f);
				} else {
					_reference.Resource.ProgressChanged += HandleProgressChanged;
				}
				return true;
			}
			// Yields until the bundle and all its dependencies are complete, or until the
			// operation is cancelled.
			if (!_reference.Resource.IsCompleted && !_cancelled) {
				return true;
			}
			_reference.Resource.ProgressChanged -= HandleProgressChanged;
			_error = _reference.Resource.Error;
			// Cancellation without an error ends silently. If the bundle failed, the error is
			// still reported, even after a cancel.
			if (_error == null && _cancelled) {
				_done = true;
				_reference.Dispose ();
				_reference = null;
				return false;
			}
			var bundle = _reference.Resource.AssetBundle;
			// The asynchronous load is started only once, and only for the main asset path. Sub
			// asset names are later loaded synchronously.
			if (_error == null && _loadAsynchronously && _request == null) {
				_request = bundle.LoadAssetAsync (_assetDefinition.assetPath, typeof(T));
				return true;
			}
			if (_request != null && !_request.isDone) {
				return true;
			}
			T[] result = null;
			if (_error == null) {
				try {
					result = Instantiate (bundle);
				} catch (Exception e) {
					_error = e;
				}
			}
			_done = true;
			// The finally block releases the bundle claim even when the completion callback
			// throws.
			try {
				if (_completedAction != null) {
					_completedAction (_error, _error == null ? result : null);
				}
			} finally {
				_reference.Dispose ();
				_reference = null;
			}
			return false;
		}

		T[] Instantiate (AssetBundle bundle) {
			// A null name stands for the main asset, so no list means a single instance of it.
			var names = _subAssetNames ?? new string[] { null };
			var result = new T[names.Length];
			for (int i = 0; i < names.Length; ++i) {
				var type = typeof(T);
				UnityEngine.Object asset;
				if (names[i] == null) {
					// The result of the asynchronous load is reused when there is one, rather than
					// loading the asset a second time.
					asset = _request != null ? _request.asset : bundle.LoadAsset (_assetDefinition.assetPath, type);
				} else {
					asset = bundle.LoadAsset (names[i], type);
				}
				if (asset == null) {
					throw new Exception (string.Format ("Asset {0} not found in bundle {1}", names[i] ?? _assetDefinition.assetPath, _assetDefinition.bundleDefinition));
				}
				// When a position is set, the rotation is expected to be set with it.
				result[i] = (T)(_position.HasValue ? UnityEngine.Object.Instantiate (asset, _position.Value, _rotation.Value) : UnityEngine.Object.Instantiate (asset));
			}
			return result;
		}
	}
}
