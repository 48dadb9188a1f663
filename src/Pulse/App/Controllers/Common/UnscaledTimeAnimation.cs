/*
 * On Awake, switches the attached Animator to unscaled time so animations ignore Time.timeScale.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
  [RequireComponent(typeof(Animator))]
  [ExecuteInEditMode]
  public class UnscaledTimeAnimation : MonoBehaviour
  {
    private void Awake()
    {
      GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
    }
  }
}
