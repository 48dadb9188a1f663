/*
 * Zenject installer that binds the gamer sync factory, repository and service interfaces each to
 * one shared instance of its concrete class, so every consumer injected from this container gets
 * the same object.
 */
using Zenject;
using BridaFen.Pulse.Domain.GamerModule.Factories;
using BridaFen.Pulse.Domain.GamerModule.Repositories;
using BridaFen.Pulse.Domain.GamerModule.Services;

public class GamerSyncModuleInstaller : MonoInstaller {

	#region implemented abstract members of Installer
	public override void InstallBindings ()
	{
		//Bind Factories
		Container.Bind<IGamerSyncFactory> ().ToSingle<GamerSyncFactory> ();

		//Bind Repositories
		Container.Bind<IGamerSyncRepository> ().ToSingle<GamerSyncRepository> ();

		//Bind Services
		Container.Bind<IGamerSyncService> ().ToSingle<GamerSyncService> ();

	}
	#endregion



}
