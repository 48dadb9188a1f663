// Stand-in for the DOTween tweening library: the chained settings and controls on tweens.
namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		/// <summary>
		/// A null tween throws here, while DOTween returns it unchanged.
		/// </summary>
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			t.loops = loops == 0 ? 1 : loops;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loopType = loopType;
			return t.SetLoops(loops);
		}

		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			t.independentUpdate = isIndependentUpdate;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

		public static T Play<T>(this T t) where T : Tween
		{
			t.playing = true;
			return t;
		}
	}
}
