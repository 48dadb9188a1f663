/*
 * A Zenject GameObjectFactory producing BaseCardXPController instances, adding nothing of its own.
 */
using BridaFen.Pulse.App.Controllers.GamerControllers;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	public class BaseCardXPFactory : GameObjectFactory<BaseCardXPController>
	{
	}
}
