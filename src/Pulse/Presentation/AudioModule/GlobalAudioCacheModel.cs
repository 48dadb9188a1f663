using UnityEngine;

namespace BridaFen.Pulse.Presentation.AudioModule
{
	/// <summary>
	/// The app-wide audio cache object, made once from its prefab and shared by the scenes.
	/// </summary>
	public class GlobalAudioCacheModel : MonoBehaviour
	{
	}
}
