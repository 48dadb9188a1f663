/*
 * Any object carrying this component destroys itself on Awake, in edit mode and play mode alike.
 */
using UnityEngine;

namespace BridaFen.ReferenceObjects
{
	[ExecuteInEditMode]
	public class ReferenceObjects : MonoBehaviour {
		public ReferenceObjects ()
		{
		}
		void Awake ()
		{
			DestroyImmediate(gameObject);
		}
	}
}
