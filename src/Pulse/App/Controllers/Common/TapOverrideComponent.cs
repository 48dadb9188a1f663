/*
 * Sends a tap that landed on a parent button on to another button of the same canvas. Init gathers
 * every Button under parentCanvas, inactive ones included, and drops the parent from the list. On
 * a tap, the last gathered button that is interactable, active, and whose target graphic contains
 * the pointer receives a full press.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class TapOverrideComponent : MonoBehaviour
    {
        [SerializeField]
        private List<Button> buttons;
        [SerializeField]
        private GameObject parentCanvas;

        public void Init(Button parentButton)
        {
            if (parentCanvas != null)
            {
                // Without parentCanvas, the list serialized in the inspector is used as is.
                buttons = parentCanvas.GetComponentsInChildren<Button>(true).ToList();
                buttons.Remove(parentButton);
            }
        }
        
        public void OnPointerDownOverride(PointerEventData eventData)
        {
            var activeTapButtons = new List<Button>();
            foreach (var tapButton in buttons)
            {
                if (tapButton.targetGraphic == null)
                {
                    continue;
                }
                var includesMousePosition = RectTransformUtility.RectangleContainsScreenPoint(tapButton.targetGraphic.rectTransform, eventData.position, eventData.pressEventCamera);
				if (!tapButton.IsInteractable())
				{
					continue;
				}
				
				if (includesMousePosition && tapButton.isActiveAndEnabled)
				{
					activeTapButtons.Add(tapButton);
				}
            }

            if (activeTapButtons.Count > 0)
            {
				// GetComponentsInChildren returns buttons in depth-first hierarchy order. The last
				// match is therefore the latest in the hierarchy, which uGUI draws over earlier
				// siblings.
				var buttonToTrigger = activeTapButtons[activeTapButtons.Count - 1];

				// Sending down, up and click in sequence plays the button's press transitions and
				// then fires its onClick.
				buttonToTrigger.OnPointerDown(eventData);
				buttonToTrigger.OnPointerUp(eventData);
				buttonToTrigger.OnPointerClick(eventData);
            }
        }     
    }
}
