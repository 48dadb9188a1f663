/*
 * Switches between an on view and an off view, in edit mode as well. Setting On activates the on
 * object and the extra on objects and deactivates the off ones, or the reverse, and skips null
 * entries. The targets can be replaced through the setters or SetView.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
  [ExecuteInEditMode]
  public class OnOffState : MonoBehaviour
  {
    [SerializeField]
    private GameObject onState;

    [SerializeField]
    private GameObject offState;

    [SerializeField]
    private GameObject[] extraOnStateObjects;

    [SerializeField]
    private GameObject[] extraOffStateObjects;

    [SerializeField]
    private bool on;

    public bool On
    {
      set
      {
        if (onState != null)
        {
          onState.SetActive(value);
        }

        if (offState != null)
        {
          offState.SetActive(!value);
        }

        if (extraOnStateObjects != null)
        {
          foreach (GameObject obj in extraOnStateObjects)
          {
            if (obj != null)
            {
              obj.SetActive(value);
            }
          }
        }

        if (extraOffStateObjects != null)
        {
          foreach (GameObject obj in extraOffStateObjects)
          {
            if (obj != null)
            {
              obj.SetActive(!value);
            }
          }
        }
      }
    }

    public GameObject OnStateObject
    {
      set
      {
        onState = value;
      }
    }

    public GameObject OffStateObject
    {
      set
      {
        offState = value;
      }
    }

    private void Update()
    {

    }

    /// <summary>
    /// Only replaces the targets; set On afterwards to put the new objects in the right state.
    /// </summary>
    public void SetView(GameObject onState, GameObject offState)
    {
      this.onState = onState;
      this.offState = offState;
    }
  }
}
