// Stand-in for the DOTween tweening library: the DO... shortcuts on UI graphics.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class GraphicShortcutExtensions
	{
		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			var tween = DOTween.ToAlpha(() => target.color, c => target.color = c, endValue, duration);
			tween.target = target;
			return tween;
		}

		public static Tweener DOColor(this Graphic target, Color endValue, float duration)
		{
			var tween = DOTween.To(() => target.color, c => target.color = c, endValue, duration);
			tween.target = target;
			return tween;
		}
	}
}
