/*
 * Holds display data for one reward together with the transform of its visual, and resets that
 * transform to fit its container.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Utils
{
    public class UIRewardInfo
    {
        public int Quantity { get; set; }
        public bool ShowQuantity { get; set; }

        public string Desc { get; set; }

        public string Name { get; set; }

        public Transform Transform { get; set; }

        public BankConstants.ProductType RewardType { get; set; }

        public int TransformId { get; set; }

        /// <summary>
        /// Transform must be set first; after scale, position and rotation are reset, zeroing
        /// offsetMin and offsetMax makes a RectTransform fill its anchor rectangle.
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
