/*
 * On each enable, fades a UI Graphic and/or a SpriteRenderer from minAlpha to maxAlpha over
 * crossfadeDuration. With backToZero set, it waits that long and then fades back to minAlpha,
 * which need not be zero. The Graphic uses its CanvasRenderer's built-in CrossFadeAlpha, while the
 * sprite is faded by a per-frame Lerp coroutine. Each of the two coroutines exits at once if its
 * target is unset.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.UIControllers
{
	/// <summary>
	/// This component needs to be attached to a Image or SpriteRenderer.
	/// </summary>
	public class AlphaCrossfader : MonoBehaviour 
	{
		[SerializeField] Graphic targetGraphic = default;
		[SerializeField] SpriteRenderer targetSpriteGraphic = default;

		[Range(0f, 1f)] 
		public float minAlpha;
		[Range(0f, 1f)] 
		public float maxAlpha = 1f;
		public float crossfadeDuration = 1f;
		
		public bool backToZero;

		void Awake()
		{
			// Disable the component if no graphic reference is found
			if(!targetGraphic && !targetSpriteGraphic)
				enabled = false;
		}

		void OnEnable()
		{
			StartCoroutine(CrossfadeGraphic(minAlpha, maxAlpha, crossfadeDuration));
			StartCoroutine(CrossfadeSprite(minAlpha, maxAlpha, crossfadeDuration));
		}

		IEnumerator CrossfadeGraphic(float fromAlpha, float toAlpha, float duration)
		{
			if (targetGraphic)
			{
				CrossFadeAlphaGraphic(targetGraphic, fromAlpha, toAlpha, duration);

				if(backToZero)
				{
					yield return new WaitForSeconds(duration);
					CrossFadeAlphaGraphic(targetGraphic, toAlpha, fromAlpha, duration);
				}
			}
		}

		IEnumerator CrossfadeSprite(float fromAlpha, float toAlpha, float duration)
		{
			if (targetSpriteGraphic)
			{
				StartCoroutine(CrossFadeAlphaSpriteRenderer(targetSpriteGraphic, fromAlpha, toAlpha, duration));

				if(backToZero)
				{
					yield return new WaitForSeconds(duration);
					StartCoroutine(CrossFadeAlphaSpriteRenderer(targetSpriteGraphic, toAlpha, fromAlpha, duration));
				}
			}
		}

		void CrossFadeAlphaGraphic(Graphic graphicRenderer, float fromAlpha, float toAlpha, float duration)
		{
			if (graphicRenderer)
			{
				// Setting the start alpha first makes each fade begin from fromAlpha rather than
				// from the current value; passing false means scaled time is used.
				graphicRenderer.canvasRenderer.SetAlpha(fromAlpha);
				targetGraphic.CrossFadeAlpha(toAlpha, duration, false);				
			}
		}

		IEnumerator CrossFadeAlphaSpriteRenderer(SpriteRenderer spriteRenderer, float fromAlpha, float toAlpha, float duration)
		{			
			Color currentColor = spriteRenderer.color;
			
			// A zero duration jumps straight to toAlpha, which also avoids dividing by zero below.
			if(duration == 0f)
			{
				currentColor.a = toAlpha;
				targetSpriteGraphic.color = currentColor;
				yield break;
			}
			
			currentColor.a = fromAlpha;
			spriteRenderer.color = currentColor;

			float currentTime = 0f;
			
			while (currentTime < duration)
			{
				// Example: with a duration of 1, a start of 0 and an end of 1, the alpha is 0.25
				// after 0.25 s.
				currentColor.a = Mathf.Lerp(fromAlpha, toAlpha, currentTime / duration);
				targetSpriteGraphic.color = currentColor;
				
				currentTime += Time.deltaTime;
				yield return new WaitForEndOfFrame();
			}
			
			// The loop ends while t is still below 1, so the final value is set exactly here.
			currentColor.a = toAlpha;
			targetSpriteGraphic.color = currentColor;
		}
	}
}
