/*
 * Unity cannot serialize a Dictionary, so the name-to-sprite map is flattened into parallel key
 * and value arrays before serialization and rebuilt from them afterwards. Between those callbacks
 * the dictionary is the only live store and the arrays are cleared. Lookups go through the
 * dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.UI.Presentation {
  public class SpriteCollection : MonoBehaviour, ISerializationCallbackReceiver {
    [SerializeField]
    string[] keys;

    [SerializeField]
    Sprite[] values;

    Dictionary<string, Sprite> sprites;

    public void OnBeforeSerialize() {
      // An empty or missing dictionary serializes as null arrays.
      keys = null;
      values = null;
      if (sprites != null && sprites.Count > 0) {
        keys = new string[sprites.Count];
        values = new Sprite[sprites.Count];

        int index = 0;
        foreach (KeyValuePair<string, Sprite> item in sprites) {
          keys[index] = item.Key;
          values[index] = item.Value;

          ++index;
        }
      }
    }

    /// <summary>
    /// Callback after deserialization
    /// </summary>
    public void OnAfterDeserialize() {
      sprites = new Dictionary<string, Sprite>();

      if (keys != null && values != null) {
        // Pairs beyond the shorter array are dropped; a duplicate key makes Add throw.
        int count = Mathf.Min(keys.Length, values.Length);
        for (int index = 0; index < count; ++index) {
          sprites.Add(keys[index], values[index]);
        }
      }

      // Arrays are cleared so they cannot drift from the dictionary.
      keys = null;
      values = null;
    }

    public Dictionary<string, Sprite> Sprites {
      get {
        // Created on demand so callers can add sprites before any deserialization.
        if (sprites == null) {
          sprites = new Dictionary<string, Sprite>();
        }

        return sprites;
      }
    }

    public string[] GetSpriteNames() {
      if (sprites != null) {
        var names = sprites.Keys;
        string[] array = new string[names.Count];
        names.CopyTo(array, 0);
        // Names come back sorted with the default string comparison, not in insertion order.
        System.Array.Sort(array);

        return array;
      }

      return new string[0];
    }

    public Sprite GetSprite(string name, Sprite defaultValue = null) {
      Sprite sprite;

      // A null or empty name, or an unknown one, returns defaultValue.
      if (sprites != null && !string.IsNullOrEmpty(name) && sprites.TryGetValue(name, out sprite)) {
        return sprite;
      }

      return defaultValue;
    }
  }
}
