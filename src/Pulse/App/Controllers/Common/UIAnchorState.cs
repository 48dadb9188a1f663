/*
 * Switches a UI element between two serialized layout presets: setting On picks the on or off
 * ContentSizeFitter fit modes and edge offsets, and Anchor pushes them onto the referenced
 * components. Either component may be left unassigned and is then skipped, and each edge offset is
 * applied only when its flag is enabled. Nothing is applied until On is set.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
  [ExecuteInEditMode]
  public class UIAnchorState : MonoBehaviour
  {
    [SerializeField]
    private ContentSizeFitter contentSizeFitter;
    [SerializeField]
    private ContentSizeFitter.FitMode horizontalFitModeOn;
    [SerializeField]
    private ContentSizeFitter.FitMode verticalFitModeOn;
    [SerializeField]
    private ContentSizeFitter.FitMode horizontalFitModeOff;
    [SerializeField]
    private ContentSizeFitter.FitMode verticalFitModeOff;
    [SerializeField]
    private RectTransform rectTransform;
    [SerializeField]
    private bool rightOffset;
    [SerializeField]
    private float rightOffsetOn;
    [SerializeField]
    private float rightOffsetOff;
    [SerializeField]
    private bool leftOffset;
    [SerializeField]
    private float leftOffsetOn;
    [SerializeField]
    private float leftOffsetOff;
    [SerializeField]
    private bool bottomOffset;
    [SerializeField]
    private float bottomOffsetOn;
    [SerializeField]
    private float bottomOffsetOff;
    [SerializeField]
    private bool topOffset;
    [SerializeField]
    private float topOffsetOn;
    [SerializeField]
    private float topOffsetOff;
    /// <summary>
    /// The chosen preset; editing this serialized field alone does not reapply the layout, only the
    /// On setter does.
    /// </summary>
    [SerializeField]
    private bool on;

    public bool On
    {
      set
      {
        this.on = value;
        this.Anchor();
      }
    }

    private void Anchor()
    {
      ContentSizeFitter.FitMode horizontalFitMode;
      ContentSizeFitter.FitMode verticalFitMode;
      float right;
      float left;
      float bottom;
      float top;

      if (this.on)
      {
        horizontalFitMode = this.horizontalFitModeOn;
        verticalFitMode = this.verticalFitModeOn;
        // Right and top are negated because offsetMax is measured from the upper-right anchors:
        // rightOffsetOn 20 yields offsetMax.x -20, a 20-unit inset from the right edge.
        right = this.rightOffsetOn * -1;
        left = this.leftOffsetOn;
        bottom = this.bottomOffsetOn;
        top = this.topOffsetOn * -1;
      }
      else
      {
        horizontalFitMode = this.horizontalFitModeOff;
        verticalFitMode = this.verticalFitModeOff;
        right = this.rightOffsetOff * -1;
        left = this.leftOffsetOff;
        bottom = this.bottomOffsetOff;
        top = this.topOffsetOff * -1;
      }

      this.ConfigureContentSizeFitter(horizontalFitMode, verticalFitMode);
      this.ConfigureRectTransform(right, left, bottom, top);
    }

    private void ConfigureContentSizeFitter(ContentSizeFitter.FitMode horizontalFitMode, ContentSizeFitter.FitMode verticalFitMode)
    {
      if (this.contentSizeFitter == null)
        return;

      // Fit modes are written only when they differ from the current ones.
      if (this.contentSizeFitter.horizontalFit != horizontalFitMode)
      {
        this.contentSizeFitter.horizontalFit = horizontalFitMode;
      }

      if (this.contentSizeFitter.verticalFit != verticalFitMode)
      {
        this.contentSizeFitter.verticalFit = verticalFitMode;
      }
    }

    private void ConfigureRectTransform(float right, float left, float bottom, float top)
    {
      if (this.rectTransform == null)
        return;

      // Each edge rewrites one component of offsetMin or offsetMax and carries the other component
      // over, so left with bottom, or right with top, do not overwrite each other.
      if (this.rightOffset && this.rectTransform.offsetMax.x != right)
      {
        this.rectTransform.offsetMax = new Vector2(right, this.rectTransform.offsetMax.y);
      }

      if (this.leftOffset && this.rectTransform.offsetMin.x != left)
      {
        this.rectTransform.offsetMin = new Vector2(left, this.rectTransform.offsetMin.y);
      }

      if (this.bottomOffset && this.rectTransform.offsetMin.y != bottom)
      {
        this.rectTransform.offsetMin = new Vector2(this.rectTransform.offsetMin.x, bottom);
      }

      if (this.topOffset && this.rectTransform.offsetMax.y != top)
      {
        this.rectTransform.offsetMax = new Vector2(this.rectTransform.offsetMax.x, top);
      }
    }
  }
}
