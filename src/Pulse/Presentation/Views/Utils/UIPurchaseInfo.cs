/*
 * Holds the data shown for a purchase prompt, plus the transform of its visual, which
 * FixRectTransform fits to a new parent.
 */
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Utils
{
    public class UIPurchaseInfo
    {
        public IPurchase Purchase { get; set; }
        public string QuantityDescription { get; set; }
        public int Quantity { get; set; }
        public bool ShowQuantity { get; set; }
        public string Title { get; set; }
        public string DescriptionTitle { get; set; }
        public string Description { get; set; }
        public string PurchaseButtonText { get; set; }
        public string QuitButtonText { get; set; }
        public Transform Transform { get; set; }
        public bool ShowCloseButton { get; set; }

        /// <summary>
        /// Transform must be set first. Local scale, position and rotation are reset, and a
        /// RectTransform also gets zero offsets, so its edges sit exactly on its anchors and it
        /// fills the anchored area of its parent.
        /// </summary>
        public void FixRectTransform()
        {
            Transform.localScale = Vector3.one;
            Transform.localPosition = Vector3.zero;
            Transform.localEulerAngles = Vector3.zero;

            var rectTransform = Transform.GetComponent<RectTransform>();
            if (rectTransform != null)
            {
                rectTransform.offsetMin = Vector2.zero;
                rectTransform.offsetMax = Vector2.zero;
            }
        }
    }
}
