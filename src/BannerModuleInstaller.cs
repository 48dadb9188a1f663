/*
 * Registers the event and banner repositories, services and banner factory as single shared
 * instances, and adds a factory that builds banner items from a prefab.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.BannerModule.Factories;
using BridaFen.Pulse.Domain.BannerModule.Repositories;
using BridaFen.Pulse.Domain.BannerModule.Services;
using BridaFen.Pulse.Domain.EventModule.Repositories;
using BridaFen.Pulse.Domain.EventModule.Services;

using UnityEngine;
using Zenject;

public class BannerModuleInstaller : MonoInstaller
{
	/// <summary>
	/// Set in the inspector; BindGameObjectFactory uses it as the template for each banner item.
	/// </summary>
	public GameObject _bannerItemPrefab;

	public override void InstallBindings()
	{
		Container.Bind<IEventRepository>().ToSingle<EventRepository>();
		Container.Bind<IEventService>().ToSingle<EventService>();

		Container.Bind<IBannerFactory>().ToSingle<BannerFactory>();
		Container.Bind<IBannerRepository>().ToSingle<BannerRepository>();
		Container.Bind<IBannerService>().ToSingle<BannerService>();

		Container.BindGameObjectFactory<BannerItemFactory>( _bannerItemPrefab );
	}
}
