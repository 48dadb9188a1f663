/*
 * Shows a deck size as its underlying enum integer, so a size whose numeric value is 3 displays as
 * the text 3.
 */
using BridaFen.Pulse.App.Controllers.Common;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class DeckSizeTextController : MonoBehaviour
    {
        [SerializeField]
        private Text text = default;
        public Const.DeckSize deckSize
        {
            set
            {
                var index = (int)value;
                text.text = index.ToString();
            }
        }
    }
}
