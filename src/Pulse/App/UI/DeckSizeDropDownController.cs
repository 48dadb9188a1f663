/*
 * Deck-size dropdown that keeps the base DropDownController behaviour for initialization,
 * selection and item callbacks, and each override calls the base version first.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.App.Controllers.Common;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.UI
{
    /// <summary>
    /// To display the correct sizing of the deck
    /// </summary>
    public class DeckSizeDropDownController : DropDownController
    {

        [SerializeField]
        private DeckSizeSpriteController sprite = null;

        /// <summary>
        /// Base initialization runs before cells is read, so cells must hold an entry at
        /// currentIndex once it returns.
        /// </summary>
        public override void Initialize(List<object> dataSource, int currentIndex, Action<int, object> onSelect, Action onExpand = null)
        {
            base.Initialize(dataSource, currentIndex, onSelect, onExpand);
            var concrete = cells[currentIndex] as DeckSizeCell;
        }

        public override void SelectItem(int item)
        {
            base.SelectItem(item);
            // Reads currentIndex after base.SelectItem, so it sees the index the base selection
            // left.
            var concrete = cells[currentIndex] as DeckSizeCell;
        }

        protected override void OnItemSelected(object cell)
        {
            base.OnItemSelected(cell);
        }
    }
}
