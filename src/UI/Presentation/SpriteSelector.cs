/*
 * Shows a named sprite from a SpriteCollection on this object's SpriteRenderer or UI Image.
 * Changing the collection or the name re-applies the lookup at once.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.UI.Presentation {
  public class SpriteSelector : MonoBehaviour {
    [SerializeField]
    SpriteCollection _spriteCollection;

    [SerializeField]
    string _spriteName;

    SpriteRenderer spriteRenderer;

    Image image;

    SpriteRenderer SpriteRenderer {
      get {
        // Whichever component is found first is cached; once one is cached the other is never
        // looked up, and Unity's bool check treats a destroyed component as missing.
        if (!spriteRenderer && !image) {
          spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        return spriteRenderer;
      }
    }

    Image Image {
      get {
        if (!image && !spriteRenderer) {
          image = gameObject.GetComponent<Image>();
        }

        return image;
      }
    }

    public Sprite sprite {
      get {
        if (SpriteRenderer) {
          return SpriteRenderer.sprite;
        }

        if (Image) {
          return Image.sprite;
        }

        return null;
      }

      set {
        // A SpriteRenderer takes priority over an Image; with neither present the assignment does
        // nothing.
        if (SpriteRenderer) {
          SpriteRenderer.sprite = value;
          return;
        }

        if (Image) {
          Image.sprite = value;
          return;
        }
      }
    }

    public SpriteCollection spriteCollection {
      get { return _spriteCollection; }
      set {
        _spriteCollection = value;
        ApplyChanges();
      }
    }

    public string spriteName {
      get { return _spriteName; }
      set {
        _spriteName = value;
        ApplyChanges();
      }
    }

    /// <summary>
    /// Each property setter already applies, so the sprite is looked up three times.
    /// </summary>
    public void SetSprite(SpriteCollection _spriteCollection, string _spriteName) {
      spriteCollection = _spriteCollection;
      spriteName = _spriteName;
      ApplyChanges();
    }

    void ApplyChanges() {
      if (spriteCollection) {
        // An unknown name yields null and clears the displayed sprite.
        sprite = spriteCollection.GetSprite(_spriteName);
      }
    }
  }
}
