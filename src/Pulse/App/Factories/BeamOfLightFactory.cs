/*
 * A Zenject GameObjectFactory producing BeamOfLightController instances, adding nothing of its
 * own.
 */
using BridaFen.Pulse.App.Battle;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	public class BeamOfLightFactory : GameObjectFactory<BeamOfLightController>
	{
	}
}
