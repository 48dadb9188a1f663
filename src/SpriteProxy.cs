/*
 * Loads a sprite from an asset bundle into a UI Image and fades it in, showing an optional
 * background while nothing is loaded. ChangeAsset can load at once through the base proxy. When
 * the download service allows only a single asset per frame, it instead clears the image and
 * queues a coroutine that waits until the service stops downloading, and load callbacks are
 * ignored meanwhile. Clearing sets a shared placeholder sprite at zero alpha and shows the
 * background.
 */
using UnityEngine;
using System.Collections;
using Zenject;
using DG.Tweening;
using BridaFen.Pulse.App.AssetBundleDownloadModule.Services;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class SpriteProxy : InstanceProxy<Sprite> {

	private const float VISIBLE_ALPHA = 1f;
	private const float INVISIBLE_ALPHA = 0f;

	[Inject]
	private IAssetBundleDownloadService _assetBundleDownloadService;

	[SerializeField]
	private float fadeTime = 1f;
	[SerializeField]
	private UnityEngine.UI.Image fadeBackground;
	[SerializeField]
	private bool useClearTexture = true;
	[SerializeField]
	private UnityEngine.UI.Image image;

	private float currentTime;
	/// <summary>
	/// Placeholder sprite, loaded from Resources on first use and shared by every instance.
	/// </summary>
	private static Sprite clearTexture;
	private Tweener tweener = null;
	private IEnumerator singleAssetDownloadCoroutine = null;
	/// <summary>
	/// True while a request waits for its download turn; OnLoad and OnLoadCoroutine return early
	/// during that time.
	/// </summary>
	private bool waitingSingleAssetDownload = false;
	private GameObject backgroundGameObject;

	private bool showImage = true;

	private static Sprite ClearTexture {
		get {
			if (clearTexture == null) {
				clearTexture = Resources.Load<Sprite>(AssetPath.DefaultProxyAssetName);
			}
			return clearTexture;
		}
	}

	private void Start() {
		if (_assetBundleDownloadService == null) {
			// ChangeAsset also injects on demand, because it can run before Start.
			gameObject.Inject();
		}
	}

	public UnityEngine.UI.Image ImageComponent {
		get {
			// This check relies on Unity's destroyed-object equality, so a destroyed proxy returns
			// its cached image without calling GetComponent.
			if (this != null && image == null) {
				image = GetComponent<Image>();
			}
			return image;
		}
	}


	public System.Action OnShow;
	public System.Action OnClear;

	public override void ChangeAsset(BridaFen.Pulse.App.Tools.AssetBundleLoadInfo.AssetBundleLoadInfo assetBundleInfo) {
		ChangeAsset(assetBundleInfo.AssetBundleName,
		            assetBundleInfo.AssetName,
		            assetBundleInfo.AssetSubName);
	}

	public override void ChangeAsset(string assetBundleName, string assetName, string subAssetName = "") {
		// Only the bundle and asset names are compared, so a request that differs only in
		// sub-asset name is ignored.
		if (this.assetBundleName == assetBundleName &&
		    this.assetName == assetName) {
			return;
		}
		if (_assetBundleDownloadService == null) {
			gameObject.Inject();
		}
		if (!_assetBundleDownloadService.UsingSingleAssetPerFrame) {
			// Stores the request frame's time so OnLoadCoroutine can tell a same-frame load from a
			// later one.
			currentTime = Time.time;
			base.ChangeAsset(assetBundleName, assetName, subAssetName);
		} else {
			waitingSingleAssetDownload = true;
			Clear();
			singleAssetDownloadCoroutine = ChangeAssetCoroutine(assetBundleName, assetName, subAssetName);
			_routineRunner.StartCoroutine(singleAssetDownloadCoroutine);
		}
	}

	private IEnumerator ChangeAssetCoroutine(string assetBundleName, string assetName, string subAssetName) {
		// Polls once per frame until the service is idle, clearing the image again if another
		// sprite was put on it, then calls StartDownloading before loading.
		while (_assetBundleDownloadService.IsDownloading) {
			if (ImageComponent.sprite != ClearTexture && useClearTexture) {
				Clear();
			}
			yield return 0;
		}
		_assetBundleDownloadService.StartDownloading();
		currentTime = Time.time;
		waitingSingleAssetDownload = false;
		base.ChangeAsset(assetBundleName, assetName, subAssetName);
	}

	protected override void ProcessAsset(Object asset,
	                                     bool wasImmediate) {
		if (this != null && asset != null && ImageComponent != null) {
			// This avoids showing the last sprite from another widget.
			ImageComponent.SetAlpha(0);
			base.ProcessAsset(asset, wasImmediate);
			// Make sure this flag is false in case we reuse the widget (cache pool)
			isLoaded = false;
		}
	}

	protected override void OnLoad(Sprite loadedImage) {
		if (waitingSingleAssetDownload) {
			return;
		}
		base.OnLoad(loadedImage);
		if (ImageComponent != null) {
			ImageComponent.sprite = loadedImage;
			ImageComponent.SetAlpha(VISIBLE_ALPHA);
		}
		if (fadeBackground != null) {
			fadeBackground.SetAlpha(INVISIBLE_ALPHA);
			SetFadeBackgroundState(false);
		}
		isLoaded = true;
		if (OnShow != null) {
			OnShow();
		}
	}

	protected override IEnumerator OnLoadCoroutine(Sprite loadedTexture) {
		if (waitingSingleAssetDownload) {
			yield break;
		}
		// Time.time is constant within a frame, so equality means the asset arrived in the request
		// frame and is shown without a fade.
		if (currentTime == Time.time) {
			OnLoad(loadedTexture);
			yield break;
		}
		// With fadeTime 1, the background fades out over 0.5 s and then the image fades in over
		// 0.5 s. Without a background, only the image fade runs.
		float halfFadeTime = fadeTime * .5f;
		if (ImageComponent != null) {
			SetFadeBackgroundState(true);
			if (fadeBackground != null) {
				CrossFadeAlpha(INVISIBLE_ALPHA, halfFadeTime, fadeBackground);
				yield return new WaitForSeconds(halfFadeTime);
			}
			ImageComponent.sprite = loadedTexture;
			CrossFadeAlpha(VISIBLE_ALPHA, halfFadeTime, ImageComponent);
			yield return new WaitForSeconds(halfFadeTime);
			SetFadeBackgroundState(false);
		}
		isLoaded = true;
		if (OnShow != null) {
			OnShow();
		}
	}

	public void ShowImage(bool show, float fadeTime = 0.1f) {
		showImage = show;
		gameObject.SetActive(show);
		// Completing the running tween snaps it to its end value, so the new fade starts from a
		// settled alpha.
		CompleteTweener();
		if (showImage) {
			tweener = ImageComponent.DOFade(VISIBLE_ALPHA, fadeTime);
		} else {
			tweener = ImageComponent.DOFade(INVISIBLE_ALPHA, fadeTime);
		}
	}

	public float CurrentAlpha {
		get { return ImageComponent.color.a; }
	}

	public string SpriteName {
		get { return ImageComponent.sprite.name; }
	}

	private void SetFadeBackgroundState(bool state) {
		if (fadeBackground != null) {
			if (backgroundGameObject == null) {
				backgroundGameObject = fadeBackground != null ? fadeBackground.gameObject : null;
			}
			backgroundGameObject.SetActive(state);
		}
	}

	private void CrossFadeAlpha(float alphaValue, float time, Image renderer) {
		if (renderer != null) {
			CompleteTweener();
			tweener = renderer.DOFade(alphaValue, time);
		}
	}

	protected override void ClearAsset() {
		if (OnClear != null) {
			OnClear();
		}
		// Stops a queued request so it cannot load after the proxy was cleared.
		if (singleAssetDownloadCoroutine != null) {
			_routineRunner.StopCoroutine(singleAssetDownloadCoroutine);
		}
		base.ClearAsset();
		KillTweener();
		if (ImageComponent != null && useClearTexture) {
			ImageComponent.sprite = ClearTexture;
			ImageComponent.SetAlpha(INVISIBLE_ALPHA);
		}
		if (fadeBackground != null) {
			SetFadeBackgroundState(true);
			fadeBackground.SetAlpha(VISIBLE_ALPHA);
		}
	}

	private void CompleteTweener() {
		if (tweener != null) {
			tweener.Complete();
		}
	}

	private void KillTweener() {
		if (tweener != null) {
			tweener.Kill();
			tweener = null;
		}
	}
}
