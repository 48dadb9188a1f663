// Stand-in for the Zenject dependency injection library: the installer base the game's installers derive from.
// To install, give the installer the container and call it: installer.Container = container; installer.InstallBindings();
// The app-wide installers go into GlobalCompositionRoot.Instance.Container, a scene's installers into a
// new DiContainer(GlobalCompositionRoot.Instance.Container) held by a CompositionRoot on the scene root.
using UnityEngine;

namespace Zenject
{
	public abstract class MonoInstaller : MonoBehaviour
	{
		public DiContainer Container { get; set; }

		public abstract void InstallBindings();
	}
}
