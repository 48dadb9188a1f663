/*
 * Darkens each child renderer's materials by scaling their color property, keeps the alpha
 * unchanged, and writes the saved colors back when the effect ends. Saved colors are kept per
 * renderer index, one entry per material in order. Restoring by material index therefore lines up
 * with what was saved.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace BridaFen.Pulse.App.Controllers.Common.ShaderEffects {
	public class DimColorEffect : MultiObjectShaderEffect {
		#region Fields
		[SerializeField]
		protected string colorId = "_Color";
		[SerializeField]
		protected float dimPercent = 0.5f;

		Dictionary<int, List<Color>> originalColors = new Dictionary<int, List<Color>>();
		#endregion

		#region Methods
		protected override void StartEffectOnRenderer(int idx, Renderer render) {
			if (originalColors.Count <= idx) {
				originalColors.Add(idx, new List<Color>());
			}

			for (int i = 0; i < render.materials.Length; ++i) {
				var m = render.materials[i];
                // White is saved for materials without the property so the saved list keeps the
                // same indices as the materials array.
                if (!m.HasProperty(colorId)) {
                    originalColors[idx].Add(Color.white);
                    continue;
                }
				var mat = CreateTemporaryMaterial(m);
				Color origC = mat.GetColor(colorId);
				originalColors[idx].Add(origC);
				// With the default 0.5, a color (0.8, 0.6, 0.4, 1) becomes (0.4, 0.3, 0.2, 0.5),
				// and the next line puts the alpha back to 1.
				Color c = origC * dimPercent;
				c.a = origC.a;
				mat.SetColor(colorId, c);
                render.materials[i] = mat;
			}
		}

		protected override void EndEffectOnRenderer(int idx, Renderer render) {
			if (!originalColors.ContainsKey(idx))
            {
                return;
            }
			for (int i = 0; i < render.materials.Length; ++i) {
				var m = render.materials[i];
                if (!m.HasProperty(colorId)) {
                    continue;
				}
				var mat = CreateTemporaryMaterial(m);
				mat.SetColor(colorId, originalColors[idx][i]);
                render.materials[i] = mat;
			}
		}

		public override void StartEffect() {
			originalColors = new Dictionary<int, List<Color>>();
			base.StartEffect();
		}

		public override void EndEffect() {
			base.EndEffect();
			originalColors.Clear();
		}
		#endregion
	}

}
