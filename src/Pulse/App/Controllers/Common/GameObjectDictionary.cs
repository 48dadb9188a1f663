/*
 * Maps serialized keys to game objects by matching array index and builds the lookup in Awake;
 * GetGameObject returns null for an unknown key.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
  public abstract class GameObjectDictionary<T> : MonoBehaviour
  {
    [SerializeField]
    private T[] keys;

    [SerializeField]
    private GameObject[] gameObjects;

    private Dictionary<T, GameObject> dictionary = new Dictionary<T, GameObject>();

    protected virtual void Awake()
    {
      // When the arrays differ in length nothing is added, so every lookup returns null; duplicate
      // keys make Add throw.
      if (keys.Length != gameObjects.Length)
      {
        return;
      }

      for (int i = 0; i < keys.Length; i++)
      {
        dictionary.Add(keys[i], gameObjects[i]);
      }
    }

    public virtual GameObject GetGameObject(T key)
    {
      if (!dictionary.ContainsKey(key))
      {
        return null;
      }

      return dictionary[key];
    }
  }

  public class GameObjectDictionary : GameObjectDictionary<string>
  {
  }
}
