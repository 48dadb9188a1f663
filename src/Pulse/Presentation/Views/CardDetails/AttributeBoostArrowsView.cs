/*
 * Shows an up arrow for a boosted attribute and a down arrow for a debuffed one, and hides both in
 * the base state. Either arrow reference may be left unset.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class AttributeBoostArrowsView : MonoBehaviour
    {
        [SerializeField] private GameObject upArrow;
        [SerializeField] private GameObject downArrow;

        public void Init(AttributeState attributeState)
        {
            SetArrowsState(attributeState);
        }

        private void SetArrowsState(AttributeState attributeState)
        {
            if (upArrow)
            {
                upArrow.SetActive(attributeState == AttributeState.BOOSTED);
            }

            if (downArrow)
            {
                downArrow.SetActive(attributeState == AttributeState.DEBUFF);
            }
        }
    }
}
