// Stand-in for the DOTween tweening library: the static entry points and the player that advances tweens each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		static readonly List<Tween> active = new List<Tween>();

		public static Sequence Sequence()
		{
			return Register(new Sequence());
		}

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Register(new ValueTweener<float>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
		}

		public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
		{
			return Register(new ValueTweener<Color>(getter, setter, endValue, duration, LerpColor));
		}

		public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
		{
			float value = startValue;
			return To(() => value, x =>
			{
				value = x;
				setter(x);
			}, endValue, duration);
		}

		public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
		{
			return Register(new ValueTweener<Color>(getter, setter, default(Color), duration, (a, b, t) => new Color(a.r, a.g, a.b, a.a + (endValue - a.a) * t)));
		}

		/// <summary>
		/// Only tweens whose target equals the argument are killed in this stub, while DOTween also
		/// matches tweens by their id.
		/// </summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			int count = 0;
			foreach (var t in active.ToArray())
			{
				if (Equals(t.target, targetOrId))
				{
					t.Kill(complete);
					count++;
				}
			}
			return count;
		}

		internal static Color LerpColor(Color a, Color b, float t)
		{
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		internal static T Register<T>(T tween) where T : Tween
		{
			active.Add(tween);
			EngineLoop.Ticked -= Tick;
			EngineLoop.Ticked += Tick;
			return tween;
		}

		internal static void Remove(Tween tween)
		{
			active.Remove(tween);
		}

		internal static void Fire(TweenCallback callback)
		{
			try
			{
				callback();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		static void Tick()
		{
			foreach (var t in active.ToArray())
			{
				if (t.killed || !t.playing)
				{
					continue;
				}
				t.position += t.independentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
				try
				{
					t.Goto(t.position, true);
				}
				catch (Exception e)
				{
					// A tween whose target fails (e.g. was destroyed) is dropped, as the library's safe mode does.
					Debug.LogException(e);
					t.Kill();
					continue;
				}
				if (t.completed)
				{
					t.Kill();
				}
			}
		}
	}
}
