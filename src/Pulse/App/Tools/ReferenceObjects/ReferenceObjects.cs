/*
 * Destroys its own game object as soon as it wakes, both in edit mode and in play mode.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Tools.ReferenceObjects
{
	[ExecuteInEditMode]
	public class ReferenceObjects : MonoBehaviour
	{
		void Awake()
		{
			DestroyImmediate (gameObject);
		}
	}
}
