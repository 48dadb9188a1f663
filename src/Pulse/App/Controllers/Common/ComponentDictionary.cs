/*
 * Maps serialized keys to components by pairing each keys entry with the components entry at the
 * same index. The lookup dictionary is built lazily on first use, and Get returns null for an
 * unknown key. GetKeys and GetValues return the serialized arrays themselves.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
  public abstract class ComponentDictionary<KEY, VALUE> : MonoBehaviour where VALUE : Component
  {
    [SerializeField]
    private KEY[] keys;

    [SerializeField]
    private VALUE[] components;

    private Dictionary<KEY, VALUE> dictionary;
    /// <summary>
    /// Built once, on first access. Duplicate keys make Add throw. When the array lengths differ,
    /// the first access returns null and later reads return the empty dictionary left behind.
    /// </summary>
    private Dictionary<KEY, VALUE> Dictionary
    {
      get
      {
        if (dictionary == null)
        {
          dictionary = new Dictionary<KEY, VALUE>();
          if (keys.Length != components.Length)
          {
            return null;
          }

          for (int i = 0; i < keys.Length; i++)
          {
            dictionary.Add(keys[i], components[i]);
          }
        }
        return dictionary;
      }
    }

    public virtual VALUE Get(KEY key)
    {
      if (!Dictionary.ContainsKey(key))
      {
        return null;
      }

      return Dictionary[key];
    }

    public virtual VALUE[] GetValues()
    {
      return components;
    }

    public virtual KEY[] GetKeys()
    {
      return keys;
    }

    /// <summary>
    /// Reads only the cached dictionary, so it reports 0 until Get has built it.
    /// </summary>
    public int Count
    {
      get
      {
        return dictionary == null ? 0 : dictionary.Count;
      }
    }
  }

  /// <summary>
  /// Shorthand for string keys.
  /// </summary>
  public class ComponentDictionary<VALUE> : ComponentDictionary<string, VALUE> where VALUE : Component
  {
  }

  public class ComponentDictionary : ComponentDictionary<string, Component>
  {
  }
}
