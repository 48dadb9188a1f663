using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    /// <summary>
    /// Class <c>BarItemView</c> represent the view of each bar on the skill gainer
    /// </summary>
    [RequireComponent(typeof(LayoutElement))]
    public class BarItemView : MonoBehaviour
    {
        // Image component of the panel
        public Image barImage;

        /// <summary>
        ///  Sets the state active or inactive of the panels
        /// </summary>
        /// <param name="state"> Boolean state true or false</param>
        public void SetObjectState(bool state)
        {
            // This turns the whole bar GameObject on or off, so an inactive bar also drops out of
            // the layout group.
            gameObject.SetActive(state);
        }

        /// <summary>
        /// Sets the state of the bar image to active or inactive
        /// </summary>
        /// <param name="state"> True or False</param>
        public void SetViewState(bool state)
        {
            // This only hides the image, so the bar keeps its place in the layout.
            if (barImage)
            {
                barImage.enabled = state;
            }
        }
    }
}
