/*
 * A Zenject GameObjectFactory producing BannerItemView instances, adding nothing of its own.
 */
using BridaFen.Pulse.Presentation.Views.BannerModule;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	public class BannerItemFactory : GameObjectFactory<BannerItemView>
	{
	}
}
