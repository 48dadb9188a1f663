/*
 * Instantiates a purchase button prefab through the Zenject container, parents it while keeping
 * its local coordinates, sets unit scale and fills it from the button data.
 */
using BridaFen.Pulse.Presentation.Views.ShopModule;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	public class CurrencyPurchaseButtonFactory : ICurrencyPurchaseButtonFactory
	{
		[Inject]
		private DiContainer _container;

		public CurrencyPurchaseButtonView Create(Transform prefab, Transform parent, CurrencyPurchaseButtonData buttonData)
		{
			var view = _container.InstantiatePrefabForComponent<CurrencyPurchaseButtonView>(prefab.gameObject);
			view.transform.SetParent(parent, false);
			view.transform.localScale = Vector3.one;
			view.Setup(buttonData);
			return view;
		}
	}
}
