/*
 * Runs in edit mode and tags this object EditorOnly on Awake and on every Update, so Unity leaves
 * it out of builds. In play mode with destroyWhilePlaying set, Awake destroys the object at once.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
  [ExecuteInEditMode]
  public class EditorOnlyGameObject : MonoBehaviour
  {
    public bool destroyWhilePlaying = true;

    void Awake()
    {
      SetTag();
      SanityCheck();
    }

    void Update()
    {
      SetTag();
    }

    private void SetTag()
    {
      gameObject.tag = "EditorOnly";
    }

    private void SanityCheck()
    {
      if (destroyWhilePlaying && Application.isPlaying)
      {
        DestroyGameObject();
      }
    }

    private void DestroyGameObject()
    {
      DestroyImmediate(this.gameObject);
    }
  }
}
