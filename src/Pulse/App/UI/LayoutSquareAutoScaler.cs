/*
 * Every frame, in the editor as well as in play, makes the layout element a square whose side is
 * the layout group's height minus its top and bottom padding.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.UI
{
    [ExecuteInEditMode]
    public class LayoutSquareAutoScaler : MonoBehaviour
    {
        [SerializeField] private LayoutGroup layoutGroup = null;
        [SerializeField] private LayoutElement layoutElement = null;

        private void Update()
        {
            if (this.layoutGroup != null && this.layoutElement != null)
            {
                RectTransform parentRectTransform = this.layoutGroup.transform as RectTransform;
                // For example, a height of 100 with padding 10 and 5 gives an 85 by 85 square.
                float innerRectSize = parentRectTransform.rect.height - this.layoutGroup.padding.top - this.layoutGroup.padding.bottom;
                this.layoutElement.preferredWidth = innerRectSize;
                this.layoutElement.preferredHeight = innerRectSize;
            }
        }
    }
}
