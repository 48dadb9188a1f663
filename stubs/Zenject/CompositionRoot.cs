// Stand-in for the Zenject dependency injection library: the components that hold a container for the objects under them.
using UnityEngine;

namespace Zenject
{
	public class CompositionRoot : MonoBehaviour
	{
		public DiContainer Container { get; set; }
	}

	// The app-wide container, on its own game object that outlives scene loads; made on first use.
	public class GlobalCompositionRoot : CompositionRoot
	{
		static GlobalCompositionRoot instance;

		public static GlobalCompositionRoot Instance
		{
			get
			{
				if (instance == null)
				{
					var gameObject = new GameObject("GlobalCompositionRoot");
					DontDestroyOnLoad(gameObject);
					instance = gameObject.AddComponent<GlobalCompositionRoot>();
					instance.Container = new DiContainer { RootTransform = gameObject.transform };
				}
				return instance;
			}
		}
	}
}
