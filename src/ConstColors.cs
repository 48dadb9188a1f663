/*
 * Fixed UI text colours, with 0–255 channel values divided by 255 to give Unity's 0–1 range.
 */
using UnityEngine;

public static class ConstColors  {
    public static class Text	{
        public static Color HighlightedYellowText = new Color(253f / 255f, 231f / 255f, 111f / 255f, 1);
        public static Color LockedGreyText = new Color(128f / 255f, 128f / 255f, 128f / 255f, 1);
    }    
}
