/*
 * Declares a factory for HandCardsView objects that adds nothing to GameObjectFactory.
 */
using BridaFen.Pulse.Presentation.Views;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	public class HandCardsViewFactory : GameObjectFactory<HandCardsView>
	{
	}
}
