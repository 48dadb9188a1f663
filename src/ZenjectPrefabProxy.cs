/*
 * After the base proxy processes a loaded asset, injects the container's dependencies into it if
 * it is a GameObject; other asset types are left alone.
 */
using UnityEngine;
using Zenject;
using System.Linq;

public class ZenjectPrefabProxy : PrefabProxy {

	[Inject]
	private DiContainer container = null;

	protected override void ProcessAsset (Object asset,
	                                      bool wasImmediate)
	{
		base.ProcessAsset (asset, wasImmediate);
		
		GameObject obj = asset as GameObject;

		if (obj == null) {
			return;
		}
		
		container.InjectGameObject(obj, true, true, System.Linq.Enumerable.Empty<object>(), new InjectContext(container, typeof(MonoBehaviour), null));
	}
}
