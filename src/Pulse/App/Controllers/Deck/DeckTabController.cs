/*
 * Tab bar for decks whose selected tab can be set from code; out-of-range indices are ignored and
 * leave the current tab unchanged.
 */
using BridaFen.Pulse.App.Controllers.Common;

namespace BridaFen.Pulse.App.Controllers.Deck
{
    public class DeckTabController : RadioButtons
    {
        private int selectedIndex;

        public int SelectedIndex
        {
            get { return selectedIndex; }

            set
            {
                // The active button is updated together with the index so both always point at the
                // same tab.
                if (value >= 0 && value < buttons.Length)
                {
                    selectedIndex = value;
                    activeButton = buttons[selectedIndex];
                }
            }
        }
    }
}
