/*
 * Request data for collection detail popups. It can only be built through the three static
 * factories, because the constructors are private. Each factory sets type to the matching
 * CollectionPopupType and fills only the fields for that kind, leaving the rest null, so readers
 * check type to know which fields hold values.
 */
using System;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RuneModule;

namespace BridaFen.Pulse.Presentation.Popups.Collection
{
    public class CollectionPopupRequestData
    {
        public CollectionPopupType type;
        public ICardBacks cardBack;
        public Action<ICardBacks> equippedCardBackCallback;
        public IRuneProfile runeProfile;
        public Action<IRuneProfile> unequippedRuneCallback;
        public ISouls essence;

        /// <summary>
        /// This pairs the CardBackDetails type with a card back and its equip callback.
        /// </summary>
        CollectionPopupRequestData(ICardBacks cardBack, Action<ICardBacks> equippedCardBackCallback)
        {
            this.type = CollectionPopupType.CardBackDetails;
            this.cardBack = cardBack;
            this.equippedCardBackCallback = equippedCardBackCallback;
        }
        /// <summary>
        /// This pairs the RuneDetails type with a rune profile and its unequip callback.
        /// </summary>
        CollectionPopupRequestData(IRuneProfile runeProfile, Action<IRuneProfile> unequippedRuneCallback)
        {
            this.type = CollectionPopupType.RuneDetails;
            this.runeProfile = runeProfile;
            this.unequippedRuneCallback = unequippedRuneCallback;
        }
        /// <summary>
        /// The essence details type carries no callback.
        /// </summary>
        CollectionPopupRequestData(ISouls essence)
        {
            this.type = CollectionPopupType.EssenceDetails;
            this.essence = essence;
        }

        public static CollectionPopupRequestData CardBackDetails(ICardBacks cardBack, Action<ICardBacks> equippedCardBackCallback)
        {
            return new CollectionPopupRequestData(cardBack, equippedCardBackCallback);
        }

        public static CollectionPopupRequestData RuneDetails(IRuneProfile runeProfile, Action<IRuneProfile> unequippedRuneCallback)
        {
            return new CollectionPopupRequestData(runeProfile, unequippedRuneCallback);
        }

        public static CollectionPopupRequestData EssenceDetails(ISouls essence)
        {
            return new CollectionPopupRequestData(essence);
        }
    }
}
