using System;
using UnityEngine;

/// <summary>
/// Holds a boolean state mirrored into an OnOffState and notifies listeners after each toggle.
/// </summary>
public class ToggleButton : MonoBehaviour
{
    [SerializeField]
    public BridaFen.Pulse.App.Controllers.Common.OnOffState stateToggle;
    // The current state of the button. True is open, false is closed
    protected bool on;

    public Action<bool> OnToggle;

    /// <summary>
    /// Setting this pushes the value into stateToggle, which must be assigned.
    /// </summary>
    public virtual bool On
    {
        get { return on; }
        set
        {
            on = value;
            this.stateToggle.On = on;
        }
    }

    private void Awake()
    {
    }

    /// <summary>
    /// The listener receives the new state.
    /// </summary>
    public virtual void Toggle()
    {
        On = !On;

        if (OnToggle != null)
        {
            OnToggle(On);
        }
    }
}
