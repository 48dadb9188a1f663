/*
 * Applies and removes an effect across the renderers under a root object, which defaults to this
 * component's own object. Renderers, inactive ones included, are found once, cached and visited in
 * list order, so subclasses can key stored state by index. StartEffect and EndEffect do nothing
 * when the effectOn flag already matches, and an active effect is ended on destroy.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace BridaFen.Pulse.App.Controllers.Common.ShaderEffects {
	/// <summary>
	/// The base class for implementing per renderer effects on a parent
	/// object with many children renderers (particle systems, render
	/// texture displays, etc.) where each renderer might be changed
	/// differently according to an index.
	/// </summary>
	[ExecuteInEditMode]
	public abstract class MultiObjectShaderEffect : MonoBehaviour {
		#region Fields
		[SerializeField]
		protected GameObject rootObject;

		protected List<Renderer> childRenderers;

		protected bool effectOn = false;
		#endregion

		#region Properties 
		public bool EffectEnabled {
			get {
				return effectOn;
			}
			set {
				if (value) {
					StartEffect();
				} else {
					EndEffect();
				}
			}
		}

		/// <summary>
		/// Cached on first use, so renderers added under the root afterwards are not visited.
		/// </summary>
		protected virtual List<Renderer> ChildRenderers {
			get {
				if (childRenderers == null) {
					childRenderers = FindRenderers();
				}
				return childRenderers;
			}
		}
		#endregion

		#region Lifecycle
		protected virtual void Awake() { 
			if (rootObject == null) {
				rootObject = gameObject;
			}
		}

		protected virtual void OnDestroy() {
			if (effectOn) {
				EndEffect();
			}
		}

		#endregion

		#region Methods
		protected virtual List<Renderer> FindRenderers() {
			return rootObject.GetComponentsInChildren<Renderer>(true).ToList();
		}

		protected abstract void StartEffectOnRenderer(int idx, Renderer render);

		protected abstract void EndEffectOnRenderer(int idx, Renderer render);

		/// <summary>
		/// Returns the source material itself by default; subclasses can override this to supply
		/// the material the effect edits.
		/// </summary>
		protected virtual Material CreateTemporaryMaterial(Material source) { return source; }

		public virtual void ResetEffect() {
			EndEffect();
			StartEffect();
		}

		public virtual void StartEffect() {
			if (effectOn) { return; }
			for (int i = 0; i < ChildRenderers.Count; ++i) {
				var r = ChildRenderers[i];
				StartEffectOnRenderer(i, r);
			}
			effectOn = true;
		}

		public virtual void EndEffect() {
			if (!effectOn) { return; }
			for (int i = 0; i < ChildRenderers.Count; ++i) {
				var r = ChildRenderers[i];
				EndEffectOnRenderer(i, r);
			}
			effectOn = false;
		}
		#endregion
    }

}
