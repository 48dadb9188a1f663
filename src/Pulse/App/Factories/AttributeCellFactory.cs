/*
 * A Zenject GameObjectFactory producing BaseCardAttributeController instances, adding nothing of
 * its own.
 */
using BridaFen.Pulse.Presentation.Views.CardDetails;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	public class AttributeCellFactory : GameObjectFactory<BaseCardAttributeController>
	{
	}
}
