/*
 * Writes a float value into a UI Text label, and blanks the label for zero unless showIfZero is
 * set.
 */
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Utils
{
    public class UpdateTextWithSliderValue : MonoBehaviour
    {
        public Text textLabel;
        public bool showIfZero;
        
        public void UpdateValue(float value){
            textLabel.text = value.ToString();

            // With showIfZero false, 0 leaves an empty label while 0.5 keeps the text "0.5"
            // written above; only an exact 0.0f is blanked.
            if (!showIfZero && value == 0.0f)
            {
                textLabel.text = string.Empty;
            }
        }
    }
}
