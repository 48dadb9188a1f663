/*
 * Holds layout settings for an EnhancedScroller in serialized fields. SetProperties copies the
 * direction, items per line, padding, child alignment and expand flags onto the given scroller,
 * overwriting its current values.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
  public class EnhancedScrollerDynamicPropertySetter : MonoBehaviour
  {
    public EnhancedScroller.ScrollDirectionEnum scrollDirection;
    public float spacing;
    public RectOffset padding;
    public TextAnchor childAlignment;
    public int itemsPerLine = 1;
    public bool expandWidth = true;
    public bool expandHeight = true;

    public void SetProperties(EnhancedScroller scroller)
    {
      scroller.scrollDirection = scrollDirection;
      scroller.ItemsPerLine = itemsPerLine;
      scroller.padding = padding;
      scroller.childAlignment = childAlignment;
      scroller.expandWidth = expandWidth;
      scroller.expandHeight = expandHeight;
    }
  }
}
