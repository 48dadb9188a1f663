// Stand-in for the DOTween tweening library: tweens, tweeners and sequences run on the engine stand-in's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public delegate T DOGetter<out T>();

	public delegate void DOSetter<in T>(T pNewValue);

	public enum Ease
	{
		Linear,
		InSine,
		OutCubic,
		OutCirc,
		OutExpo,
		InBack,
		OutBack
	}

	public enum LoopType
	{
		Restart,
		Yoyo
	}

	public enum RotateMode
	{
		Fast,
		FastBeyond360,
		LocalAxisAdd
	}

	public abstract class Tween
	{
		internal object target;
		internal float duration;
		internal int loops = 1;
		internal LoopType loopType;
		/// <summary>
		/// New tweens ease linearly in this stub, while DOTween's default ease is OutQuad.
		/// </summary>
		internal Ease ease = Ease.Linear;
		internal bool independentUpdate;
		internal TweenCallback onComplete;
		internal bool playing = true;
		internal bool killed;
		internal bool completed;
		internal bool inSequence;
		internal float position;
		int zeroLengthLoops;

		internal float FullDuration
		{
			get { return loops < 0 ? duration : duration * loops; }
		}

		/// Moves the tween to the given time since its start, applying its values; fires OnComplete
		/// once when the time reaches the end.
		internal void Goto(float time, bool withCallbacks)
		{
			if (loops >= 0 && time >= FullDuration)
			{
				time = FullDuration;
			}
			float within;
			int loop;
			if (duration <= 0f)
			{
				within = 0f;
				loop = loops < 0 ? zeroLengthLoops++ : 0;
			}
			else if (loops >= 0 && time >= FullDuration)
			{
				loop = Math.Max(loops, 1) - 1;
				within = duration;
			}
			else
			{
				loop = (int)(time / duration);
				within = time - loop * duration;
			}
			Update(within, loop, withCallbacks);
			if (!completed && loops >= 0 && time >= FullDuration)
			{
				completed = true;
				if (onComplete != null)
				{
					DOTween.Fire(onComplete);
				}
			}
		}

		internal abstract void Update(float within, int loop, bool withCallbacks);

		internal float Progress(float within, int loop)
		{
			float p = duration <= 0f ? 1f : within / duration;
			if (loopType == LoopType.Yoyo && loop % 2 == 1)
			{
				p = 1f - p;
			}
			return EaseManager.Evaluate(ease, p);
		}

		internal void CompleteTween(bool withCallbacks)
		{
			if (killed || inSequence || completed || loops < 0)
			{
				return;
			}
			position = FullDuration;
			Goto(position, withCallbacks);
			Kill();
		}

		public void Kill(bool complete = false)
		{
			if (killed || inSequence)
			{
				return;
			}
			if (complete)
			{
				CompleteTween(false);
			}
			killed = true;
			DOTween.Remove(this);
		}

		public bool IsPlaying()
		{
			return !killed && playing && !completed;
		}

		/// A coroutine step that ends when the tween is complete or killed.
		public IEnumerator WaitForCompletion()
		{
			while (!killed && !completed)
			{
				yield return null;
			}
		}
	}

	public abstract class Tweener : Tween
	{
		bool started;

		internal abstract void Startup();

		internal abstract void Apply(float eased);

		internal override void Update(float within, int loop, bool withCallbacks)
		{
			if (!started)
			{
				started = true;
				Startup();
			}
			Apply(Progress(within, loop));
		}
	}

	sealed class ValueTweener<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly T endValue;
		readonly Func<T, T, float, T> lerp;
		T startValue;

		internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.lerp = lerp;
		}

		internal override void Startup()
		{
			startValue = getter();
		}

		internal override void Apply(float eased)
		{
			setter(lerp(startValue, endValue, eased));
		}
	}

	public sealed class Sequence : Tween
	{
		sealed class Entry
		{
			public float at;
			public Tween tween;
			public TweenCallback callback;
			public bool fired;
		}

		readonly List<Entry> entries = new List<Entry>();
		float lastStart;
		int lastLoop = -1;

		internal Sequence()
		{
		}

		Sequence Add(float at, Tween tween, TweenCallback callback)
		{
			if (tween != null)
			{
				DOTween.Remove(tween);
				tween.inSequence = true;
				duration = Math.Max(duration, at + tween.FullDuration);
			}
			else
			{
				duration = Math.Max(duration, at);
			}
			entries.Add(new Entry { at = at, tween = tween, callback = callback });
			lastStart = at;
			return this;
		}

		public Sequence Append(Tween t)
		{
			return Add(duration, t, null);
		}

		public Sequence AppendInterval(float interval)
		{
			lastStart = duration;
			duration += interval;
			return this;
		}

		public Sequence AppendCallback(TweenCallback callback)
		{
			return Add(duration, null, callback);
		}

		public Sequence Join(Tween t)
		{
			return Add(lastStart, t, null);
		}

		public Sequence Insert(float atPosition, Tween t)
		{
			return Add(atPosition, t, null);
		}

		public Sequence InsertCallback(float atPosition, TweenCallback callback)
		{
			return Add(atPosition, null, callback);
		}

		internal override void Update(float within, int loop, bool withCallbacks)
		{
			if (loop != lastLoop)
			{
				if (lastLoop >= 0)
				{
					foreach (var e in entries)
					{
						e.fired = false;
						if (e.tween != null)
						{
							e.tween.completed = false;
						}
					}
				}
				lastLoop = loop;
			}
			float time = loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - within : within;
			foreach (var e in entries.ToArray())
			{
				if (time < e.at)
				{
					continue;
				}
				if (e.tween != null)
				{
					if (!e.tween.completed)
					{
						e.tween.Goto(time - e.at, withCallbacks);
					}
				}
				else if (!e.fired)
				{
					e.fired = true;
					if (withCallbacks)
					{
						DOTween.Fire(e.callback);
					}
				}
			}
		}
	}

	// Completing is an extension of the tween, as the library has it: a tween that is not there is left be.
	public static class TweenExtensions
	{
		public static void Complete(this Tween tween)
		{
			tween?.CompleteTween(false);
		}

		public static void Complete(this Tween tween, bool withCallbacks)
		{
			tween?.CompleteTween(withCallbacks);
		}
	}

	static class EaseManager
	{
		const float Overshoot = 1.70158f;

		internal static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.InSine:
					return 1f - (float)Math.Cos(t * Math.PI / 2);
				case Ease.OutCubic:
					return 1f - (1f - t) * (1f - t) * (1f - t);
				case Ease.OutCirc:
					return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
				case Ease.OutExpo:
					return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
				case Ease.InBack:
					return t * t * ((Overshoot + 1f) * t - Overshoot);
				case Ease.OutBack:
					t -= 1f;
					return t * t * ((Overshoot + 1f) * t + Overshoot) + 1f;
				default:
					return t;
			}
		}
	}
}
