/*
 * Declares a factory for MasteryTreeNodeController objects that adds nothing to GameObjectFactory.
 */
using BridaFen.Pulse.App.Controllers.Mastery;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	public class MasteryTreeNodeFactory : GameObjectFactory<MasteryTreeNodeController>
	{
	}
}
