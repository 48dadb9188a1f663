using UnityEngine;

namespace BridaFen.Pulse.Presentation.AudioModule
{
	/// <summary>
	/// The app-wide audio object built once from its prefab and shared by the navigation scenes.
	/// </summary>
	public class GlobalAudioCacheModel : MonoBehaviour
	{
	}
}
