using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.ModuleTest
{
    /// <summary>
    /// Holds the Unity UI Dropdown that the generic controllers fill.
    /// </summary>
    public class BaseDropdownController : MonoBehaviour
    {
        public Dropdown dropdown; // Reference to the Dropdown UI component
        private void ClearDropdownOptions(Dropdown dropdown)
        {
            // Clear all options
            dropdown.ClearOptions();

            // -1 leaves nothing visibly selected after the list is cleared.
            dropdown.value = -1;
        }

        private void SetupDropdownOptions(Dropdown dropdown, List<string> options)
        {
            // Add new options
            dropdown.AddOptions(options);

            int cachedNumber = dropdown.value;
            // Setting the same value again would not refresh the caption, so it is bounced through
            // -1.
            dropdown.value = -1; // Reset to ensure the display updates
            dropdown.value = cachedNumber;
        }
    }
}
