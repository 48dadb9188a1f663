/*
 * Rebuilds a row of cooldown markers. It destroys every child of the layout parent, then adds one
 * active copy of the cooldown item per cooldown point. A cooldown of 3 gives three markers, and 0
 * leaves the row empty.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class CardCooldownDisplay : MonoBehaviour
    {
        [SerializeField]
        private GameObject cooldownItem;

        [SerializeField]
        private LayoutGroup cooldownItemParent;

        public void DisplayCooldown(int skillCooldown)
        {
            if (cooldownItemParent != null)
            {
                foreach (Transform item in cooldownItemParent.transform)
                {
                    Object.Destroy(item.gameObject);
                }
                for (int i = 0; i < skillCooldown; i++)
                {
                    GameObject gameObject = Object.Instantiate(cooldownItem);
                    gameObject.SetActive(true);
                    gameObject.transform.SetParent(cooldownItemParent.transform);
                    // SetParent keeps the world position by default, so local scale and position
                    // are reset here to fit the layout.
                    gameObject.transform.localScale = Vector3.one;
                    gameObject.transform.localPosition = Vector3.zero;
                }
            }
        }
    }
}
