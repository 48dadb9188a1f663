/*
 * Paints every Image in renderers with one color, taken either from the serialized base color or
 * from a serialized palette by index. Init and ResetColor send the base color through, while
 * ChangeColor(int) looks the color up and hands it to the private Color overload, which does the
 * painting.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views
{
    public class ImageColorControllers : MonoBehaviour
    {
        [SerializeField]
        private Color baseColor;

        [SerializeField]
        private List<Color> colorList;

        [SerializeField]
        private List<Image> renderers;
        
        /// <summary>
        /// -1 stands for the base color; any other value is treated as a palette index.
        /// </summary>
        public void Init (int colorPosition = -1)
        {
            if (colorPosition == -1)
            {
                ChangeColor (baseColor);
            }else{
                ChangeColor (colorPosition);
            }
        }
       
        public void ChangeColor (int colorPosition)
        {
            // A null palette or an index at or past its size leaves the colors unchanged; with
            // three colors, Init(1) paints colorList[1] and Init(5) does nothing.
            if (colorList != null && colorList.Count > colorPosition)
            {
                ChangeColor (colorList[colorPosition]);
            }
        }
     
        private void ChangeColor (Color color)
        {
            foreach (Image renderer in renderers)
            {
                renderer.color = color;
            }
        }
        
        public void ResetColor ()
        {
            ChangeColor (baseColor);
        }
    }
}
