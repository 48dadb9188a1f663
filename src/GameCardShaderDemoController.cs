/*
 * Lets UI sliders recolor a card material. Every frame it copies three sliders into static RGB
 * fields. On request it applies those values as the material's layer-2 color, or steps the layer-1
 * texture through the art array, wrapping back to the first.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCardShaderDemoController : MonoBehaviour {
    public static float BorderColorRED = 1f;
    public static float BorderColorGREEN = 1f;
    public static float BorderColorBLUE = 1f;
    private Material CardMat;
    private int numberOfCardArt;
    private int currentCartArt = 0;
    public Texture[] CardArtTexture;
    public Texture[] RarityTexture;

    private void Start() {
        // Holds the last valid index rather than the count, so 3 textures give 2.
        this.numberOfCardArt = (this.CardArtTexture.Length - 1);
        this.CardMat = this.transform.GetComponent<Image>().material;
    }

    private void Update() {
        BorderColorRED = GameObject.Find("Slider_RED").GetComponent<Slider>().value;
        BorderColorGREEN = GameObject.Find("Slider_GREEN").GetComponent<Slider>().value;
        BorderColorBLUE = GameObject.Find("Slider_BLUE").GetComponent<Slider>().value;
    }

    public void ChangeBorderColor() {
        // Alpha is fixed at 1.
        this.CardMat.SetVector("_Layer2Color", new Vector4(BorderColorRED, BorderColorGREEN, BorderColorBLUE, 1));
    }

    public void ToggleCardArt() {
        this.currentCartArt++;
        // With 3 textures, starting at 0, successive toggles show indices 1, 2, then 3 exceeds 2
        // and wraps to 0.
        if (this.currentCartArt > this.numberOfCardArt) {
            this.currentCartArt = 0;
        }
        this.CardMat.SetTexture("_Layer1Tex", this.CardArtTexture[this.currentCartArt]);
    }
}
