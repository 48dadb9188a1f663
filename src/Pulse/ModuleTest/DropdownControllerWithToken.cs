/*
 * Adds a TokenId, which team controllers use as the key for this dropdown's selected value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.ModuleTest
{
    public class DropdownControllerWithToken<T> : DropdownController<T>
    {
        public string TokenId;        
    }
}
