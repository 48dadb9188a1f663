/*
 * Holds a camera found through the hierarchy lookup, resolved in Awake and again on each
 * RefreshCamera call. The fallbackToMain inspector flag is passed straight into that lookup.
 */
using UnityEngine;
using BridaFen.CameraProxy.Presentation;

public class CanvasCamProxy : CamProxy
{
    #region --- Inspector Fields ---

    [SerializeField]
    private bool fallbackToMain = false;

    #endregion

    #region --- Private Fields ---

    private Camera _camera = null;

    #endregion

    public override Camera Camera { get { return _camera; } }

    #region --- Monobehavior ---

    private void Awake()
    {
        // Awake runs before any Start, so Camera is already set when Start methods read it.
        RefreshCamera();
    }

    #endregion

    #region --- Other ---

    public override void RefreshCamera()
    {
        _camera = HierarchyExtensions.FindMyCamera(this, fallbackToMain, false, true);
    }

    #endregion
}
