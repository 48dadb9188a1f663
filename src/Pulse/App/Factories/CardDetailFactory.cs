/*
 * A Zenject GameObjectFactory producing CardDetailsController instances, adding nothing of its
 * own.
 */
using BridaFen.Pulse.App.Controllers.Card;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	public class CardDetailFactory : GameObjectFactory<CardDetailsController>
	{
	}
}
