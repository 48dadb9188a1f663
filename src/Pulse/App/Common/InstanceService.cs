/*
 * Creates an audio manager from a Resources prefab on first access, parents it under this
 * singleton's object, and keeps it alive across scene loads.
 */
using BridaFen.Common.Singleton;
using UnityEngine;

namespace BridaFen.Pulse.App.Common
{
	public class InstanceService : Singleton<InstanceService>
	{
		private GameObject _audioManager;

		public GameObject AudioManager
		{
			get
			{
				if (_audioManager == null)
				{
					UnityEngine.Object audioManager = Resources.Load("Common/RoboconUIAudio");
					_audioManager = GameObject.Instantiate(audioManager) as GameObject;
					_audioManager.transform.SetParent(gameObject.transform);
					DontDestroyOnLoad(_audioManager);
				}
				return _audioManager;
			}
		}
	}
}
