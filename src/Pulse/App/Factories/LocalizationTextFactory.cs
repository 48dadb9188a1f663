/*
 * Declares a factory for LocalizationController objects that adds nothing to GameObjectFactory.
 */
using BridaFen.Pulse.App.Controllers.Localizaton;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	public class LocalizationTextFactory : GameObjectFactory<LocalizationController>
	{
	}
}
