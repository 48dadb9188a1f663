/*
 * Toggles one target object's active state through the write-only On property and ignores a null
 * target. SetStateObjectToChild targets this object's child at the given index, the first child by
 * default.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
  [ExecuteInEditMode]
  public class OnState : MonoBehaviour
  {
    [SerializeField]
    private GameObject onState;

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
      }
    }

    public GameObject OnStateObject
    {
      set
      {
        onState = value;
      }
    }

    public void SetStateObjectToChild(int childIdx = 0)
    {
      OnStateObject = transform.GetChild(childIdx).gameObject;
    }

    private void Update()
    {
    }
  }
}
