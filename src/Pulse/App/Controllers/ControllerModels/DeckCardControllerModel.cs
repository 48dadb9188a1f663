/*
 * Carries a deck card's character, its slot index and its leader flag, plus two callbacks. The
 * constructor requires onUpdateDeck, but onSelectCharacterEvent defaults to null. All values are
 * stored as given, without range or null checks.
 */
using System;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.ControllerModels
{
    public class DeckCardControllerModel : AbstractControllerModel
    {
        public ICharacter characterModel;
        /// <summary>
        /// Stored as given; nothing here checks it against a deck size.
        /// </summary>
        public int slotIndex;
        public bool isLeader;

        /// <summary>
        /// A required constructor argument, but nothing stops a caller from passing null.
        /// </summary>
        public Action onUpdateDeck;
        public Action<ICharacter> onSelectCharacterEvent;

        public DeckCardControllerModel(ICharacter characterModel, int slotIndex, bool isLeader, Action onUpdateDeck, Action<ICharacter> onSelectCharacterEvent = null)
        {
            this.characterModel = characterModel;
            this.slotIndex = slotIndex;
            this.isLeader = isLeader;
            this.onUpdateDeck = onUpdateDeck;
            this.onSelectCharacterEvent = onSelectCharacterEvent;
        }
    }
}
