// Stand-in for the Zenject dependency injection library: the factory that builds injected copies of the prefab given at binding.
using UnityEngine;

namespace Zenject
{
	public class GameObjectFactory<TValue> where TValue : Component
	{
		[Inject]
		protected DiContainer _container;

		[Inject]
		protected GameObject _prefab;

		public virtual TValue Create()
		{
			return _container.InstantiatePrefabForComponent<TValue>(_prefab);
		}
	}
}
