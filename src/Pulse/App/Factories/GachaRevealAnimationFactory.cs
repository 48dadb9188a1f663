/*
 * Creates a gacha reveal animation view through the base factory and places it under a given
 * anchor at the anchor's origin, at unit scale.
 */
using BridaFen.Pulse.Presentation.Views.ShopModule;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	public class GachaRevealAnimationFactory : GameObjectFactory<GachaRevealAnimationPrefabSceneView>
	{
		public GachaRevealAnimationPrefabSceneView Create(RectTransform anchor)
		{
			var view = base.Create();
			// Passing false keeps the view's local transform values, so the next two lines set
			// position and scale relative to the anchor.
			view.transform.SetParent(anchor, false);
			view.transform.localPosition = Vector3.zero;
			view.transform.localScale = Vector3.one;
			return view;
		}
	}
}
