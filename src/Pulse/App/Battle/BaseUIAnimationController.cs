/*
 * Base for UI animations: Awake records the transform's starting position and scale for subclasses
 * to animate back to, and Update calls SkipAnimation on a touch or left click while Skippable is
 * set and IsRunning reports true.
 */
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
  public class BaseUIAnimationController : MonoBehaviour
  {
    protected Vector3 initialLocalPosition;
    protected Vector3 initialLocalScale;

    [SerializeField]
    protected bool skippable = false;

    public object GenericDataObject
    {
      get;
      set;
    }

    public bool Skippable
    {
      get
      {
        return skippable;
      }

      set
      {
        skippable = value;
      }
    }

    public virtual bool IsRunning
    {
      get
      {
        // The base never reports running, so Update never triggers a skip unless a subclass
        // overrides this.
        return false;
      }
    }

    protected virtual void Awake()
    {
      initialLocalScale = transform.localScale;
      initialLocalPosition = transform.localPosition;
    }

    public void SetDataObject(object dataObject)
    {
      GenericDataObject = dataObject;
    }

    public virtual IEnumerator PlayAnimation()
    {
      yield break;
    }

    public virtual void SkipAnimation()
    {
    }

    void Update()
    {
      if (!skippable
          || !IsRunning)
      {
        return;
      }

      if (Input.touches.Length > 0
          || Input.GetMouseButtonDown(0))
      {
        SkipAnimation();
      }
    }
  }
}
