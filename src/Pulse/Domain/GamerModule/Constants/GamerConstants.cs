/*
 * Holds values shared by gamer code: sentinels for a missing character id, deck index and cost,
 * numeric item ids, short string codes for event and extra slot types, enums for page visits,
 * event points and puzzle card status, and skill descriptor keys. It also provides two lookups for
 * the EVBERA item's localization key and icon path.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.GamerModule.Constants
{
    public class GamerConstants
    {
        /// <summary>
        /// CharacterRepository treats 0 as "no character": GetCharacterById returns null for it,
        /// and an evolution chain ends when EvolvesInto equals it.
        /// </summary>
        public const long INVALID_CHARACTER_ID = 0;
        public const int INVALID_CHARACTER_DECK_INDEX = -1;
        public const int INVALID_DECK_INDEX = -1;
        public const string DECK_CARD_NAME = "deck_card_";
        public const int DEFAULT_PLAYER_DECK = 0;
        /// <summary>
        /// CharacterRepository.GetCharacterLevelUpCost returns this when a card is at max level or
        /// a level or training cost row is missing.
        /// </summary>
        public const int INVALID_COST = -1;

        /// <summary>
        /// Holds only the guild war code, "GW", from EventType below.
        /// </summary>
        public static List<string> ValidArenaEvents = new List<string>() { EventType.GUILD_WAR };

        public static class EventState
        {
            /// <summary>
            /// PREPARE is another name for the PRE_STARTED state in EventConstants.
            /// </summary>
            public const EventModule.Constants.EventConstants.EventState PREPARE = EventModule.Constants.EventConstants.EventState.PRE_STARTED;
        }

        public static class ItemIds
        {
            public const long NONE = 0;
            public const long GOLD_ITEM_ID = 1;
            public const long MOONSTONE = 2;
            public const long SUNSTONE = 3;
            public const long STARSTONE = 4;
            public const long DARKSTONE = 5;
            public const long SACRED_CORE = 6;
            public const long ENERGY_VIAL = 100;
            public const long MORALE_RIBBON = 101;
            /// <summary>
            /// EVBERA_ID has value 1, the same as GOLD_ITEM_ID; the two dictionaries below are
            /// keyed by it alone.
            /// </summary>
            public const long EVBERA_ID = 1;

            /// <summary>
            /// Each of these single-entry tables maps EVBERA_ID to a string. The getters index them
            /// directly, so no other id has an entry.
            /// </summary>
            private static Dictionary<long, string> evberaItemKeys = new Dictionary<long, string>() { { EVBERA_ID, "loc_item_evbera" } };
            private static Dictionary<long, string> evberaItemIcons = new Dictionary<long, string>() { { EVBERA_ID, "Rewards/EVBERA_1_Large" } };
            /// <summary>
            /// The lookup throws KeyNotFoundException for any id other than EVBERA_ID, because the
            /// table holds only that one entry.
            /// </summary>
            public static string GetEVBERALocalizationKey(long itemId)
            {
                return evberaItemKeys[itemId];
            }

            /// <summary>
            /// Same rule as the localization key: only EVBERA_ID has an icon name, and any other id
            /// throws.
            /// </summary>
            public static string GetEVBERAIconName(long itemId)
            {
                return evberaItemIcons[itemId];
            }
        }

        public enum EventPointType
        {
            NONE,
            Solo,
            Guild
        }
        
        public static class EventType
        {
            public const string SPECIAL_DUNGEON = "SD";
            public const string NORMAL_DUNGEON = "ND";
            public const string PVP = "PVP";
            public const string GUILD_WAR = "GW";
        }

        public static class ExtraSlotType
        {
            public const string CHARACTERS = "chars";
            public const string SOULS = "soul";
            public const string RUNES = "gear";
            public const string CARD_BACKS = "cardback";
        }

        public enum PageVisitType
        {
            NONE,
            FORUM,
            WIKI,
            FACEBOOK,
            HELP,
            CHAT,
            FRIENDS  
        }

        public enum PuzzleCardsStatus
        {
            NO_CARDS,
            SOME_CARDS,
            ALL_CARDS
        }

        public static class SkillDescriptors
        {
            public const string Level = "level";
            public const string Counter = "counter";
            public const string ResetTo = "resetTo";
        }
    }
}
