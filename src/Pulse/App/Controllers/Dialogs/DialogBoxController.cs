/*
 * Sets a dialog box's text from a localization key and its elder portrait by sprite name.
 */
using BridaFen.Pulse.App.Controllers.Localizaton;
using BridaFen.UI.Presentation;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Dialogs
{
    public class DialogBoxController : MonoBehaviour
    {
        [SerializeField]
        private LocalizationController dialogLocText;
        [SerializeField]
        private SpriteSelector elderSpriteSelector;

        public string DialogLK
        {
            set
            {
                dialogLocText.LocalizeText(value);
            }
        }

        public string ElderSpriteName
        {
            set
            {
                // A null or empty name keeps the sprite currently shown.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                elderSpriteSelector.spriteName = value;
            }
        }
    }
}
