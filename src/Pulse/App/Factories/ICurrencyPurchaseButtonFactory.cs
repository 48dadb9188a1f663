/*
 * Declares how a currency purchase button view is built from a prefab, a parent transform and its
 * button data.
 */
using BridaFen.Pulse.Presentation.Views.ShopModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Factories
{
	public interface ICurrencyPurchaseButtonFactory
	{
		CurrencyPurchaseButtonView Create(Transform prefab, Transform parent, CurrencyPurchaseButtonData buttonData);
	}
}
