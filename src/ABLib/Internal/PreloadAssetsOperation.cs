/*
 * Keeps the bundles of several asset definitions loading together until all have finished. It
 * reports combined progress and, at the end, an error array aligned with the definitions. Bundles
 * already loaded when requested are released at once. The rest are held as references, watched
 * through one progress handler, and released when the operation completes or is cancelled.
 */
using System;
using System.Collections;

namespace BridaFen.ABLib.Internal {
	internal class PreloadAssetsOperation : IEnumerator, ICancelableOperation {
		readonly IAssetBundleRepository _repository;
		readonly AssetDefinition[] _assetDefinitions;
		readonly AssetBundlePriorityType _priority;
		readonly Action<float> _progressChangedAction;
		readonly Action<Exception[]> _completedAction;

		Exception[] _errors;
		IAssetBundleReference[] _references;
		bool _done;
		bool _cancelled;

		public PreloadAssetsOperation (IAssetBundleRepository repository, AssetDefinition[] assetDefinitions, AssetBundlePriorityType priority, Action<float> progressChangedAction, Action<Exception[]> completedAction) {
			_repository = repository;
			_assetDefinitions = assetDefinitions;
			_errors = new Exception[_assetDefinitions.Length];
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
			if (_references != null) {
				foreach (var x in _references) {
					if (x != null) {
						x.Resource.ProgressChanged -= HandleProgressChanged;
						x.Dispose ();
					}
				}
				_references = null;
			}
			_errors = null;
			_done = false;
			_cancelled = false;
		}
		bool IEnumerator.MoveNext () {
			if (_done) {
				return false;
			}
			if (_references == null) {
				if (_cancelled) {
					return false;
				}
				_references = new IAssetBundleReference[_assetDefinitions.Length];
				for (int i = 0; i < _assetDefinitions.Length; ++i) {
					SetupReference (i);
				}
				return true;
			}
			// A cancel after start releases every held reference and ends without calling the
			// completion callback.
			if (_cancelled) {
				foreach (var x in _references) {
					if (x == null) {
						continue;
					}
					x.Resource.ProgressChanged -= HandleProgressChanged;
					x.Dispose ();
				}
				_references = null;
				return false;
			}
			// Keep stepping while any held bundle is still loading; null slots count as finished.
			foreach (var x in _references) {
				if (x == null) {
					continue;
				}
				if (!x.Resource.IsCompleted) {
					return true;
				}
			}
			for (int i = 0; i < _references.Length; ++i) {
				if (_references[i] == null) {
					continue;
				}
				// _errors[i] belongs to _assetDefinitions[i]; slots released during setup keep a
				// null error.
				_errors[i] = _references[i].Resource.Error;
				// The handler is detached before disposal, so released resources no longer feed
				// progress into this operation.
				_references[i].Resource.ProgressChanged -= HandleProgressChanged;
				_references[i].Dispose ();
			}
			_references = null;
			if (_completedAction != null) {
				_completedAction (_errors);
			}
			return false;
		}
		#endregion
		#region ICancelableOperation implementation
		public void Cancel () {
			_cancelled = true;
		}
		#endregion
		#region Private methods
		void HandleProgressChanged (IAssetBundleResource r, float p) {
			// Averages per-slot progress, counting released slots as 1. Four slots with one
			// released and the others at 0.5, 0.2 and 1.0 give (1 + 0.5 + 0.2 + 1.0) / 4 = 0.675.
			float total;
			if (_references == null) {
				total = 1f;
			} else {
				float sum = 0f;
				foreach (var x in _references) {
					sum += x != null ? x.Resource.Progress : 1f;
				}
				total = sum / _references.Length;
			}
			if (_progressChangedAction != null) {
				_progressChangedAction (total);
			}
		}
		void SetupReference (int index) {
			var reference = _repository.Get (_assetDefinitions[index].bundleDefinition, _priority);
			if (reference.Resource.IsCompleted) {
				if (_progressChangedAction != null) {
					_progressChangedAction (1f);
				}
				reference.Dispose ();
				_references[index] = null;
			} else {
				reference.Resource.ProgressChanged += HandleProgressChanged;
				_references[index] = reference;
			}
		}
		#endregion
	}
}
