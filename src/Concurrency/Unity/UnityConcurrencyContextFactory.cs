/*
 * Makes Unity-backed contexts by adding components to one root GameObject.
 */
using UnityEngine;


namespace BridaFen.Concurrency.Unity
{
	/// <summary>
	/// @ingroup unity_concurrency
	/// </summary>
	public class UnityConcurrencyContextFactory : IConcurrencyContextFactory
	{
		private readonly GameObject _root;


		/// <param name="root">ルートとなるGameObject。 UnityConcurrencyContext を作る場合に AddComponent する。</param>
		public UnityConcurrencyContextFactory(GameObject root)
		{
			_root = root;
		}


		public IConcurrencyContext Create(string name)
		{
			// Each call adds another component to the same root, so every context lives and dies
			// with that GameObject.
			var context = _root.AddComponent<Internal.UnityConcurrencyContext>();
			context.Name = name;

			return context;
		}
	}

}
