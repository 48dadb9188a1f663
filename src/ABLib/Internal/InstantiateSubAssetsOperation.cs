/*
 * Holds the inputs and per-run state of a cancellable, coroutine-style operation on named
 * sub-assets of one asset definition. It takes a bundle reference from the repository and an
 * AssetBundleRequest. Progress is reported as a float, and the result as an array of T together
 * with any error, through callbacks. An optional position and rotation travel as nullable fields.
 */
using System;
using System.Collections;
using UnityEngine;

namespace BridaFen.ABLib.Internal {
	internal partial class InstantiateSubAssetsOperation<T> : IEnumerator, ICancelableOperation where T : UnityEngine.Object {
		readonly IAssetBundleRepository _repository;
		readonly AssetDefinition _assetDefinition;
		readonly string[] _subAssetNames;
		readonly Type[] _subAssetTypes;
		readonly bool _loadAsynchronously;
		readonly AssetBundlePriorityType _priority;
		readonly Action<float> _progressChangedAction;
		readonly Action<Exception, T[]> _completedAction;

		Vector3? _position;
		Quaternion? _rotation;
		IAssetBundleReference _reference;
		AssetBundleRequest _request;
		Exception _error;
		bool _done;
		bool _cancelled;

		public bool verbose = false;

		/// <summary>
		/// Leaves position and rotation null, which distinguishes this form from the overload below
		/// that wraps both values.
		/// </summary>
		public InstantiateSubAssetsOperation (IAssetBundleRepository repository, AssetDefinition assetDefinition, string[] subAssetNames, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressChangedAction, Action<Exception, T[]> completedAction) : this (repository, assetDefinition, subAssetNames, loadAsynchronously, priority, progressChangedAction, completedAction, null, null){
		}

		public InstantiateSubAssetsOperation (IAssetBundleRepository repository, AssetDefinition assetDefinition, string[] subAssetNames, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressChangedAction, Action<Exception, T[]> completedAction, Vector3 position, Quaternion rotation) : this (repository, assetDefinition, subAssetNames, loadAsynchronously, priority, progressChangedAction, completedAction, new Vector3? (position), new Quaternion? (rotation)) {
		}

		InstantiateSubAssetsOperation (IAssetBundleRepository repository, AssetDefinition assetDefinition, string[] subAssetNames, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressChangedAction, Action<Exception, T[]> completedAction, Vector3? position, Quaternion? rotation) {
			_repository = repository;
			_assetDefinition = assetDefinition;
			_subAssetNames = subAssetNames;
			_loadAsynchronously = loadAsynchronously;
			_priority = priority;
			_progressChangedAction = progressChangedAction;
			_completedAction = completedAction;
			_position = position;
			_rotation = rotation;

		}

		#region IEnumerator Members
		/// <summary>
		/// Always null, so a Unity coroutine driving this enumerator waits a frame between steps.
		/// </summary>
		object IEnumerator.Current {
			get {
				return null;
			}
		}

		/// <summary>
		/// Releases any held bundle reference before clearing the run state. Constructor inputs
		/// such as names, priority and callbacks stay as they were.
		/// </summary>
		void IEnumerator.Reset () {
			if (_reference != null) {
				_reference.Dispose ();
			}
			_reference = null;
			_request = null;
			_error = null;
			_done = false;
			_cancelled = false;
		}
		#endregion

		#region ICancelableOperation implementation
		/// <summary>
		/// Only sets the flag; no reference is released here.
		/// </summary>
		public void Cancel () {
			_cancelled = true;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// The resource argument is ignored and the raw progress value is forwarded.
		/// </summary>
		void HandleProgressChanged (IAssetBundleResource r, float p) {
			if (_progressChangedAction != null) {
				_progressChangedAction (p);
			}
		}
		#endregion
	}
}
