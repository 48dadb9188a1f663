using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.PopupControllers.Loading
{
	public class SameScreenLoadingPopupController : BaseLoadingPopupController
	{
		[SerializeField]
		private Image background;

		[SerializeField]
		private CanvasGroup visualRoot;

		[SerializeField]
		private GameObject message;

		[SerializeField]
		private bool useScreenShot = false;

		[SerializeField]
		private float messageDelay = 1.0f;

		[SerializeField]
		private float loadingFadeTime = 0.2f;

		[SerializeField]
		private Ease loadingFadeEase = Ease.Linear;

		private Texture2D bgTexture;
		
		private void Awake()
		{
			message.SetActive(false);
		}

		#region Public API

		public override void Initialize()
		{
			base.Initialize();

			if (useScreenShot)
				StartCoroutine(SetBackground());

			if (messageDelay > 0f)
				StartCoroutine(DelayRoutine(messageDelay));
			else
				message.SetActive(true);
		}		

		public override void CloseLoadingPopup()
		{
			StopAllCoroutines();
			StartCoroutine(CloseCoroutine());
		}
					

		private IEnumerator CloseCoroutine()
		{
			yield return visualRoot.DOFade(0f, loadingFadeTime)
				.SetEase(loadingFadeEase)
				.WaitForCompletion();

			Close();
		}

		#endregion
		#region Private Helpers

		private IEnumerator DelayRoutine(float delay)
		{
			yield return new WaitForSeconds(delay);
			message.SetActive(true);
		}

		private IEnumerator SetBackground()
		{
			yield return new WaitForEndOfFrame();
			if (background != null)
			{
				int width = Screen.width;
				int height = Screen.height;
				bgTexture = new Texture2D(width, height, GetTextureFormat(), false);
				background.SetAlpha(1f);
				bgTexture.ReadPixels(new Rect(0, 0, width, height), 0, 0, true);
				bgTexture.Apply();
				background.SetAlpha(1f);
				background.sprite = Sprite.Create(bgTexture, new Rect(0, 0, Screen.width, Screen.height), Vector2.zero);
			}
			yield break;
		}

		private TextureFormat GetTextureFormat()
		{
#if UNITY_EDITOR && UNITY_2017_1_OR_NEWER
			return TextureFormat.ARGB32;
#else
			return TextureFormat.RGB24;
#endif
		}

		private void OnDisable()
		{
			if (bgTexture != null)
			{
				Destroy(bgTexture);
			}
		}
		#endregion


	}
}
