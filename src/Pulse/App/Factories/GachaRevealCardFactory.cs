/*
 * Declares a factory for GachaRevealCardView objects that adds nothing to GameObjectFactory.
 */
using BridaFen.Pulse.Presentation.Views.ShopModule;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	public class GachaRevealCardFactory : GameObjectFactory<GachaRevealCardView>
	{
	}
}
