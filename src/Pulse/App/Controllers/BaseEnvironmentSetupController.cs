/*
 * Base for one environment setup step: a caller stores a success callback with
 * SetOnSuccessCallback and then calls StartSetup, which subclasses override to do the work; the
 * default StartSetup does nothing.
 */
using UnityEngine;
using System;

namespace BridaFen.Pulse.App.Controllers
{
  public class BaseEnvironmentSetupController : MonoBehaviour
  {
    /// <summary>
    /// Starts as an empty action, so subclasses can invoke it even when no callback was ever set.
    /// </summary>
    protected Action OnSuccessCallback = () => { };

    public void SetOnSuccessCallback(Action onSuccessCallback)
    {
      OnSuccessCallback = onSuccessCallback;
    }

    public virtual void StartSetup() 
    { }
  }
}
