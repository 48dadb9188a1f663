/*
 * Generic MonoBehaviour base that keeps the world object passed to Init in _world for subclasses.
 * Init is virtual, so subclasses can extend it.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Maps
{
	public class MapNodeView<T> : MonoBehaviour
	{
		protected T _world;

		public virtual void Init(T world)
		{
			_world = world;
		}
	}
}
