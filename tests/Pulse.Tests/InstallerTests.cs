using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Pulse.App.Installers.LocalStorageModule;
using UnityEngine;
using Xunit;
using Zenject;

namespace Pulse.Tests
{
	public class InstallerTests
	{
		[Fact]
		public void LocalStorageInstallerGivesOneWorkingServiceOverItsRepository()
		{
			var installer = new GameObject("Installers").AddComponent<LocalStorageModuleInstaller>();
			installer.Container = new DiContainer();
			installer.InstallBindings();

			var storage = installer.Container.Resolve<ILocalStorageService>();
			storage.Save("installer-test-count", 7);

			Assert.Same(storage, installer.Container.Resolve<ILocalStorageService>());
			Assert.Equal(7, installer.Container.Resolve<ILocalStorageService>().GetInt("installer-test-count"));
		}
	}
}
