/*
 * Shows an asset-bundle texture in a RawImage. A texture that arrives after the request frame is
 * crossfaded in, and one that arrives in the same frame is swapped in at once. ShowImage records
 * the wanted visibility and fades only when a texture is loaded; a delayed load also reads that
 * value to decide whether to fade back in. Clearing restores full alpha and sets a placeholder
 * texture loaded in Awake.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[RequireComponent(typeof(RawImage))]
public class TextureProxy : InstanceProxy<Texture> {

	private const float VISIBLE_ALPHA = 1f;
	private const float INVISIBLE_ALPHA = 0f;


	public Image fadeBackground;
	public float fadeTime = 0.3f;
	[SerializeField]
	private string defaultTextureName = AssetPath.DefaultProxyAssetName;

	private RawImage rawImage;
	private Texture clearTexture;
	private float currentTime;
	private bool showImage = true;

	private void Awake() {
		this.clearTexture = Resources.Load(defaultTextureName) as Texture;
	}

	private RawImage RawImage {
		get {
			if (rawImage == null) {
				rawImage = GetComponent<RawImage>();
			}
			return rawImage;
		}
	}

	public override void ChangeAsset(string assetBundleName, string assetName, string subAssetName = "") {
		currentTime = Time.time;
		base.ChangeAsset(assetBundleName, assetName, subAssetName);
	}

	public void ShowImage(bool show, float fadeTime = 0.0f) {
		showImage = show;
		if (isLoaded){
			if (show) {
				RawImage.CrossFadeAlpha(VISIBLE_ALPHA, fadeTime, false);
			} else {
				RawImage.CrossFadeAlpha(INVISIBLE_ALPHA, fadeTime, false);
			}
		}
	}

	public string RawImageName {
		get { return RawImage.texture.name; }
	}

	public float CurrentAlpha {
		get { return RawImage.color.a; }
	}

	protected override void OnLoad (Texture loadedTexture) {
		base.OnLoad (loadedTexture);
		RawImage.texture = loadedTexture;
	}

	protected override IEnumerator OnLoadCoroutine (Texture loadedTexture)
	{
		// With fadeTime 0.3, the old texture fades out over 0.3 s, then the new one is set and
		// fades in over 0.3 s, so the background shows for 0.6 s.
		if (currentTime == Time.time) {
			OnLoad(loadedTexture);
			yield break;
		}
		SetFadeBackgroundState(true);
		RawImage.CrossFadeAlpha(INVISIBLE_ALPHA, fadeTime, false);
		yield return new WaitForSeconds(fadeTime);
		RawImage.texture = loadedTexture;
		if (showImage) {
			RawImage.CrossFadeAlpha(VISIBLE_ALPHA, fadeTime, false);
		}
		yield return new WaitForSeconds(fadeTime);
		SetFadeBackgroundState(false);
	}

	private void SetFadeBackgroundState(bool state) {
		if (fadeBackground) {
			fadeBackground.gameObject.SetActive(state);
		}
	}

	protected override void ClearAsset ()
	{
		base.ClearAsset ();
		// The second argument is the duration, so alpha goes back to full at once.
		RawImage.CrossFadeAlpha(VISIBLE_ALPHA, INVISIBLE_ALPHA, false);
		RawImage.texture = clearTexture;
	}
}
