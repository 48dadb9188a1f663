/*
 * Supplies a submenu's display title, falling back to the GameObject name when no title is
 * serialized.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class RadioSubmenu : MonoBehaviour
    {
        [SerializeField]
        private string title;

        public string Title
        {
            get
            {
                return string.IsNullOrEmpty(this.title) ? name : this.title;
            }
        }
    }
}
