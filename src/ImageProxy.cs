using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This is an implementation of ImageProxy using an Image.
/// This class should be attached to a GameObject that contains an 
/// Image and the sprite swaped based on an asset bundle.
/// 
/// see BaseProxy.cs
/// </summary>
[RequireComponent(typeof(Image))]
public class ImageProxy : InstanceProxy<Texture2D> 
{
    /// <summary>
    /// Builds a sprite from the whole texture with a centred pivot, for example a 256x128 rect for
    /// a 256x128 texture.
    /// </summary>
    protected override void OnLoad(Texture2D loadedImage) 
    {
        var rawImageControl = GetComponent<Image>();
        if (rawImageControl != null )
        {
            rawImageControl.sprite = Sprite.Create(loadedImage, new Rect(0f,0f,loadedImage.width, loadedImage.height), new Vector2(.5f, .5f));
        }
    }
}
