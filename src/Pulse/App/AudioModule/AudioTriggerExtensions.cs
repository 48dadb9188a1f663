using System;
using BridaFen.Pulse.Domain.AudioModule;

namespace BridaFen.Pulse.App.AudioModule
{
	/// <summary>
	/// Plays a trigger's clip, taken from the audio cache, through the audio manager.
	/// </summary>
	public static class AudioTriggerExtensions
	{
		public static AudioManager.Sfx PlaySfx(this AudioTrigger trigger, Action callback = null)
		{
			return AudioManager.instance.PlaySfx(trigger, AudioCacheManager.instance.GetAudioClip(trigger), callback);
		}

		public static AudioManager.RepeatingSfx PlayRepeating(this AudioTrigger trigger)
		{
			return AudioManager.instance.PlayRepeating(AudioCacheManager.instance.GetAudioClip(trigger));
		}

		public static void PlayMusic(this AudioTrigger trigger)
		{
			AudioManager.instance.PlayMusic(AudioCacheManager.instance.GetAudioClip(trigger));
		}
	}
}
