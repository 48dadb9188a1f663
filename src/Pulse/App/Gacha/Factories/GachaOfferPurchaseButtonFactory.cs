using BridaFen.Pulse.Presentation.Views.ShopModule;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Gacha.Factories
{
	/// <summary>
	/// Places each offer button in its own equal column of the container, by its index among the offers.
	/// </summary>
	public class GachaOfferPurchaseButtonFactory : GameObjectFactory<GachaOfferPurchaseButtonView>
	{
		public GachaOfferPurchaseButtonView Create(Transform container, int index, int count)
		{
			var view = base.Create();
			var rectTransform = view.GetComponent<RectTransform>();
			rectTransform.SetParent(container, false);
			rectTransform.localScale = Vector3.one;
			rectTransform.anchorMin = new Vector2((float)index / count, 0f);
			rectTransform.anchorMax = new Vector2((float)(index + 1) / count, 1f);
			rectTransform.offsetMin = Vector2.zero;
			rectTransform.offsetMax = Vector2.zero;
			return view;
		}
	}
}
