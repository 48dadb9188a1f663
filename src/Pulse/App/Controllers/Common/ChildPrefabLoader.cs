/*
 * Fills a parent transform with children made from a prefab and returns them by index as
 * components of type T. GetChild first returns a cached entry. If there is none, it reuses the
 * existing child at that index when that child carries T. Only when neither exists does it
 * instantiate the prefab. Every result is appended to the cache, so cache order follows the order
 * of requests. Amount reads the live child count, and setting it requests indices from 0 upward
 * until the root has that many children.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
  public class ChildPrefabLoader<T> : MonoBehaviour where T : Component
  {
    [SerializeField]
    private Transform childRoot;

    [SerializeField]
    private T prefab;

    [SerializeField]
    private bool inject;

    protected System.Collections.Generic.List<T> cache = new System.Collections.Generic.List<T>();

    /// <summary>
    /// Falls back to this object's transform the first time it is read with no root assigned, and
    /// keeps that value.
    /// </summary>
    public virtual Transform ChildRoot
    {
      get
      {
        if (childRoot == null)
        {
          childRoot = this.transform;
        }

        return childRoot;
      }
      set { childRoot = value; }
    }

    public virtual T Prefab
    {
      get
      {
        return prefab;
      }
      set
      {
        prefab = value;
      }
    }

    public virtual bool Inject
    {
      get
      {
        return inject;
      }
      set
      {
        inject = value;
      }
    }

    public virtual int Amount
    {
      get
      {
        return ChildRoot.childCount;
      }
      // Only ever adds children; a value at or below the current count changes nothing. Example: a
      // root with 2 children that carry T, set to 4, reuses indices 0 and 1 and then instantiates
      // for 2 and 3.
      set
      {
        int index = 0;

        while (ChildRoot.childCount < value)
        {
          GetChild(index);
          index++;
        }
      }
    }

    protected virtual T GetChild(int index)
    {
      if (cache.Count > index)
      {
        return cache[index];
      }

      T t = null;
      if (ChildRoot.childCount > index)
      {
        t = ChildRoot.GetChild(index).GetComponent<T>();
      }

      if (t == null)
      {
        GameObject gameObject = GameObject.Instantiate(Prefab.gameObject);
        // With inject set, the component is fetched or added through the Zenject helper; otherwise
        // through the plain helper.
        t = inject ? gameObject.GetOrAddComponentWithZenject<T>() : gameObject.GetOrAddComponent<T>();
        // Passing false keeps the prefab's local position, rotation and scale relative to the new
        // parent.
        t.transform.SetParent(ChildRoot, false);
      }

      cache.Add(t);
      return t;
    }

    public virtual T this[int key]
    {
      get
      {
        return GetChild(key);
      }
      // Replaces only the cached entry; the transform hierarchy is left as it was.
      set
      {
        cache[key] = value;
      }
    }
  }

  public class ChildPrefabLoader : ChildPrefabLoader<Transform>
  {

  }
}
