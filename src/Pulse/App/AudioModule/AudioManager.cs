using System;
using System.Collections.Generic;
using BridaFen.Common.Singleton;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;
using UnityEngine;

/// <summary>
/// Plays the music and the sound effects on AudioSources of its own object. Whether music and
/// sound effects are on is kept in PlayerPrefs, so the choice survives restarts.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
	private const string MusicEnabledKey = "AudioManager.MusicEnabled";
	private const string SfxEnabledKey = "AudioManager.SfxEnabled";

	private AudioSource musicSource;
	private Sfx musicFade;
	private bool musicPaused;

	/// <summary>
	/// One-shot sounds are kept per trigger, so playing a trigger again restarts its sound.
	/// </summary>
	private readonly Dictionary<AudioTrigger, Sfx> oneShots = new Dictionary<AudioTrigger, Sfx>();
	private readonly List<Sfx> playing = new List<Sfx>();

	/// <summary>
	/// A handle on one playing sound. Stop fades it out over the given seconds, then stops it.
	/// </summary>
	public class Sfx
	{
		internal readonly AudioSource source;
		internal Action callback;
		private float fadeDuration;
		private float fadeLeft;
		private float startVolume;
		private bool stopping;

		internal Sfx(AudioSource source, Action callback)
		{
			this.source = source;
			this.callback = callback;
		}

		public void Stop(float fadeTime)
		{
			if (source == null || !source.isPlaying)
			{
				return;
			}
			stopping = true;
			startVolume = source.volume;
			fadeDuration = fadeTime;
			fadeLeft = fadeTime;
			if (fadeTime <= 0f)
			{
				source.Stop();
			}
		}

		/// <summary>
		/// Advances the fade; true once the sound has ended.
		/// </summary>
		internal bool Tick(float deltaTime)
		{
			if (source == null)
			{
				return true;
			}
			if (stopping && source.isPlaying)
			{
				fadeLeft -= deltaTime;
				if (fadeLeft <= 0f)
				{
					source.Stop();
				}
				else
				{
					source.volume = startVolume * fadeLeft / fadeDuration;
				}
			}
			if (source.isPlaying)
			{
				return false;
			}
			if (stopping)
			{
				source.volume = startVolume;
				stopping = false;
			}
			return true;
		}
	}

	/// <summary>
	/// A looping sound that plays until stopped.
	/// </summary>
	public class RepeatingSfx
	{
		private readonly Sfx sfx;

		internal RepeatingSfx(Sfx sfx)
		{
			this.sfx = sfx;
		}

		public void Stop()
		{
			sfx.Stop(0f);
		}
	}

	public bool MusicEnabled
	{
		get { return PlayerPrefs.GetInt(MusicEnabledKey, 1) == 1; }
		set
		{
			PlayerPrefs.SetInt(MusicEnabledKey, value ? 1 : 0);
			PlayerPrefs.Save();
			if (!value)
			{
				MusicSource.Stop();
			}
			else if (!musicPaused && !MusicSource.isPlaying)
			{
				MusicSource.Play();
			}
		}
	}

	public bool SfxEnabled
	{
		get { return PlayerPrefs.GetInt(SfxEnabledKey, 1) == 1; }
		set
		{
			PlayerPrefs.SetInt(SfxEnabledKey, value ? 1 : 0);
			PlayerPrefs.Save();
			if (!value)
			{
				foreach (Sfx sfx in playing)
				{
					sfx.Stop(0f);
				}
			}
		}
	}

	private AudioSource MusicSource
	{
		get
		{
			if (musicSource == null)
			{
				musicSource = gameObject.AddComponent<AudioSource>();
				musicSource.loop = true;
			}
			return musicSource;
		}
	}

	/// <summary>
	/// The music that is set, playing or paused; null when none is.
	/// </summary>
	public AudioClip CurrentMusic()
	{
		return MusicSource.clip;
	}

	/// <summary>
	/// Keeps the music running when the same clip is already playing.
	/// </summary>
	public void PlayMusic(AudioClip clip)
	{
		CancelMusicFade();
		musicPaused = false;
		if (MusicSource.clip == clip && MusicSource.isPlaying)
		{
			return;
		}
		MusicSource.clip = clip;
		if (MusicEnabled)
		{
			MusicSource.Play();
		}
	}

	/// <summary>
	/// Fades the music out over fadeTime seconds and holds it until ResumeMusic.
	/// </summary>
	public void PauseMusic(float fadeTime)
	{
		musicPaused = true;
		if (musicFade == null)
		{
			musicFade = new Sfx(MusicSource, null);
			playing.Add(musicFade);
		}
		musicFade.Stop(fadeTime);
	}

	public void ResumeMusic()
	{
		if (!musicPaused)
		{
			return;
		}
		CancelMusicFade();
		musicPaused = false;
		if (MusicEnabled)
		{
			MusicSource.Play();
		}
	}

	private void CancelMusicFade()
	{
		if (musicFade != null)
		{
			MusicSource.Stop();
			musicFade.Tick(0f);
			playing.Remove(musicFade);
			musicFade = null;
		}
	}

	/// <summary>
	/// Plays clip once; callback runs when it has ended, at once when nothing can play.
	/// </summary>
	public Sfx PlaySfx(AudioTrigger trigger, AudioClip clip, Action callback)
	{
		Sfx previous;
		AudioSource source;
		if (oneShots.TryGetValue(trigger, out previous))
		{
			source = previous.source;
			source.Stop();
			Finish(previous);
		}
		else
		{
			source = gameObject.AddComponent<AudioSource>();
		}
		Sfx sfx = new Sfx(source, callback);
		oneShots[trigger] = sfx;
		Play(sfx, clip, false);
		return sfx;
	}

	public RepeatingSfx PlayRepeating(AudioClip clip)
	{
		Sfx sfx = new Sfx(gameObject.AddComponent<AudioSource>(), null);
		Play(sfx, clip, true);
		return new RepeatingSfx(sfx);
	}

	private void Play(Sfx sfx, AudioClip clip, bool loop)
	{
		sfx.source.clip = clip;
		sfx.source.loop = loop;
		if (SfxEnabled)
		{
			sfx.source.Play();
		}
		if (sfx.source.isPlaying)
		{
			playing.Add(sfx);
		}
		else
		{
			Finish(sfx);
		}
	}

	private void Finish(Sfx sfx)
	{
		playing.Remove(sfx);
		Action callback = sfx.callback;
		sfx.callback = null;
		if (sfx == musicFade)
		{
			musicFade = null;
		}
		else if (!oneShots.ContainsValue(sfx))
		{
			Destroy(sfx.source);
		}
		if (callback != null)
		{
			callback();
		}
	}

	private void Update()
	{
		foreach (Sfx sfx in playing.ToArray())
		{
			if (sfx.Tick(Time.unscaledDeltaTime))
			{
				Finish(sfx);
			}
		}
	}
}
