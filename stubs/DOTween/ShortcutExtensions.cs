// Stand-in for the DOTween tweening library: the DO... shortcuts on engine objects.
using System;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Tweens transform, canvas group and camera values; each shortcut registers a tweener built
	/// from a getter, a setter, an end value and a blend over time, and targets the object it was
	/// called on.
	/// </summary>
	public static class ShortcutExtensions
	{
		static readonly System.Random random = new System.Random();

		static Tweener Vector(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return Make(target, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
		}

		static Tweener Make<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
		{
			var tween = DOTween.Register(new ValueTweener<T>(getter, setter, endValue, duration, lerp));
			tween.target = target;
			return tween;
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return Vector(target, () => target.position, v => target.position = v, endValue, duration);
		}

		/// With snapping the position moves in whole units.
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Vector(target, () => target.localPosition, v => target.localPosition = snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v, endValue, duration);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			return Axis(target, 0, endValue, duration);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
		{
			return Axis(target, 1, endValue, duration);
		}

		public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration)
		{
			return Axis(target, 2, endValue, duration);
		}

		static Tweener Axis(Transform target, int axis, float endValue, float duration)
		{
			return Make(target, () =>
			{
				var p = target.localPosition;
				return axis == 0 ? p.x : axis == 1 ? p.y : p.z;
			}, x =>
			{
				var p = target.localPosition;
				if (axis == 0)
				{
					p.x = x;
				}
				else if (axis == 1)
				{
					p.y = x;
				}
				else
				{
					p.z = x;
				}
				target.localPosition = p;
			}, endValue, duration, (a, b, t) => a + (b - a) * t);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, () => target.rotation, q => target.rotation = q, endValue, duration, mode);
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, () => target.localRotation, q => target.localRotation = q, endValue, duration, mode);
		}

		/// Fast turns the short way to the end angles, FastBeyond360 turns through every degree
		/// between the start and end angles, LocalAxisAdd turns by the given angles around the
		/// object's own axes.
		static Tweener Rotate(Transform target, DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration, RotateMode mode)
		{
			Vector3 start = Vector3.zero;
			Quaternion startRotation = Quaternion.identity;
			return Make(target, () =>
			{
				startRotation = getter();
				start = startRotation.eulerAngles;
				return startRotation;
			}, setter, Quaternion.identity, duration, (a, b, t) =>
			{
				if (mode == RotateMode.LocalAxisAdd)
				{
					return startRotation * Quaternion.Euler(endValue * t);
				}
				Vector3 delta = endValue - start;
				if (mode == RotateMode.Fast)
				{
					delta = new Vector3(ShortAngle(delta.x), ShortAngle(delta.y), ShortAngle(delta.z));
				}
				return Quaternion.Euler(start + delta * t);
			});
		}

		static float ShortAngle(float angle)
		{
			angle %= 360f;
			if (angle > 180f)
			{
				angle -= 360f;
			}
			else if (angle < -180f)
			{
				angle += 360f;
			}
			return angle;
		}

		public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping)
		{
			return target.DOShakePosition(duration, new Vector3(strength, strength, strength), vibrato, randomness, snapping);
		}

		/// Moves the object by random offsets that shrink to nothing, ending where it started.
		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool snapping)
		{
			// In this stub only strength and duration shape the shake; vibrato, randomness and
			// snapping are ignored, unlike DOTween, which uses vibrato for how often the object
			// shakes, randomness for how much the shake direction varies and snapping to round
			// positions to whole units.
			return Make(target, () => target.localPosition, v => target.localPosition = v, strength, duration, (a, b, t) =>
			{
				if (t >= 1f)
				{
					return a;
				}
				float fade = 1f - t;
				return a + new Vector3(Shake(b.x), Shake(b.y), Shake(b.z)) * fade;
			});
		}

		static float Shake(float strength)
		{
			return (float)(random.NextDouble() * 2 - 1) * strength;
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return Make(target, () => target.alpha, x => target.alpha = x, endValue, duration, (a, b, t) => a + (b - a) * t);
		}

		public static Tweener DOFieldOfView(this Camera target, float endValue, float duration)
		{
			return Make(target, () => target.fieldOfView, x => target.fieldOfView = x, endValue, duration, (a, b, t) => a + (b - a) * t);
		}
	}
}
