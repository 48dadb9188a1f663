/*
 * A Zenject GameObjectFactory producing BoardController instances, adding nothing of its own.
 */
using BridaFen.Pulse.App.Battle;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	public class BattleBoardFactory : GameObjectFactory<BoardController>
	{
	}
}
