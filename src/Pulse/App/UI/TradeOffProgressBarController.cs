/*
 * Shows two competing values on a single bar: A's share of the total sets the base progress, a
 * divider bar moves to the boundary, and both fills change color with that share. SetValues is the
 * usual entry point, and it also writes each raw value into its optional label.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.UI
{
  public class TradeOffProgressBarController : ProgressBarController
  {
    [SerializeField]
    private Image oppositeProgressBar;
    [SerializeField]
    private Text pointsAText;
    [SerializeField]
    private Text pointsBText;
    [SerializeField]
    private RectTransform progressDividerBar;

    [Header("Configuration")]
    [SerializeField]
    private Color32 progressColorA;
    [SerializeField]
    private Color32 progressColorB;

    [SerializeField]
    private Color32 oppositeProgressColorA;
    [SerializeField]
    private Color32 oppositeProgressColorB;

    private float totalBarWidth;
    private float originalBarDividerXPosition;
    private Vector3 progressDividerBarPosition;

    // ==========================================================================================

    private void Start()
    {
      // Skipped when there is no divider; UpdateColors still uses oppositeProgressBar either way.
      if (this.progressDividerBar != null)
      {
        // Obtain original values needed to move the divider bar.
        this.totalBarWidth = this.oppositeProgressBar.gameObject.GetComponent<RectTransform>().rect.width;
        this.originalBarDividerXPosition = this.progressDividerBar.localPosition.x;
        this.progressDividerBarPosition = Vector3.zero;
      }
    }

    // ==========================================================================================

    public void SetValues(float valueA, float valueB)
    {
      var total = valueA + valueB;
      // A zero total splits the bar evenly: 30 and 10 give 0.75, while 0 and 0 give 0.5.
      var percentage = total > 0 ? valueA / total : 0.5f;

      this.SetProgress(percentage);

      if (pointsAText != null)
      {
        pointsAText.text = valueA.ToString();
      }
      if (pointsBText != null)
      {
        pointsBText.text = valueB.ToString();
      }
    }

    public override void SetProgress(float percentage, string text = null)
    {
      base.SetProgress(percentage, text);

      this.UpdateDividerBarPosition(percentage);
      this.UpdateColors(percentage);
    }

    private void UpdateDividerBarPosition(float percentage)
    {
      if (this.progressDividerBar != null)
      {
        // Values are reversed therefore we are using a positive value
        this.progressDividerBarPosition.x = this.totalBarWidth > 0 ? percentage * totalBarWidth : 0;
        this.progressDividerBarPosition.x += this.originalBarDividerXPosition;
        this.progressDividerBar.localPosition = this.progressDividerBarPosition;
      }
    }

    private void UpdateColors(float value)
    {
      // Each side eases its own share: as A grows, the main fill moves toward progressColorB and
      // the opposite fill toward oppositeProgressColorA.
      var transitionA = this.ApplyEaseFunction(value);
      var transitionB = this.ApplyEaseFunction(1 - value);

      this.progressBar.color = Color.Lerp(this.progressColorA, this.progressColorB, transitionA);
      this.oppositeProgressBar.color = Color.Lerp(this.oppositeProgressColorA, this.oppositeProgressColorB, transitionB);
    }

    private float ApplyEaseFunction(float value)
    {
      // Cubic ease-out curve, so the color blend moves fastest at low shares and flattens toward
      // 1.
      return (float)Easing.CubicEaseOut(value, 0, 1, 1);
    }
  }
}
