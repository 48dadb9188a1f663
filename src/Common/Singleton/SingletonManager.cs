using UnityEngine;

namespace BridaFen.Common.Singleton
{
	/// <summary>
	/// Creates the objects that singletons live on; they survive scene changes.
	/// </summary>
	public static class SingletonManager
	{
		public static GameObject CreateGameObject(string name)
		{
			GameObject go = new GameObject(name);
			Object.DontDestroyOnLoad(go);

			return go;
		}

		/// <summary>
		/// Reuses an object of the same name when there is one, so singletons that share a name
		/// share one object.
		/// </summary>
		public static GameObject CreateSingleGameObject(string name)
		{
			GameObject go = GameObject.Find(name);

			if (go != null)
				return go;

			return CreateGameObject(name);
		}
	}
}
