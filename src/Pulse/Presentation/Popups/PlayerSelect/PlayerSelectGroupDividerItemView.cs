/*
 * Writes a given string into the title Text of this item.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Popups.PlayerSelect
{
    public class PlayerSelectGroupDividerItemView : MonoBehaviour
    {
        [SerializeField]
        private Text title;

        public void SetTitle(string titleText)
        {
            title.text = titleText;
        }
    }
}
