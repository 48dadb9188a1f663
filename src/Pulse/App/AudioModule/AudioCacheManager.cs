using System.Collections.Generic;
using BridaFen.Common.Singleton;
using BridaFen.Pulse.Domain.AudioModule;
using UnityEngine;

namespace BridaFen.Pulse.App.AudioModule
{
	/// <summary>
	/// Keeps the clip of each trigger once it has been loaded from Resources/Audio.
	/// </summary>
	public class AudioCacheManager : Singleton<AudioCacheManager>
	{
		private const string AudioPath = "Audio/";

		private readonly Dictionary<AudioTrigger, AudioClip> clips = new Dictionary<AudioTrigger, AudioClip>();

		/// <summary>
		/// Loads the trigger's clip unless it is cached already.
		/// </summary>
		public void RegisterSingleAudioClip(AudioTrigger trigger)
		{
			if (trigger == AudioTrigger.NONE || clips.ContainsKey(trigger))
			{
				return;
			}
			clips[trigger] = Resources.Load<AudioClip>(AudioPath + trigger);
		}

		/// <summary>
		/// The trigger's clip, loaded on first use; null for NONE.
		/// </summary>
		public AudioClip GetAudioClip(AudioTrigger trigger)
		{
			RegisterSingleAudioClip(trigger);
			AudioClip clip;
			clips.TryGetValue(trigger, out clip);
			return clip;
		}
	}
}
