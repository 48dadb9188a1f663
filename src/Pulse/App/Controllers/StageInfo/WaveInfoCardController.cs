/*
 * Forwards wave-card details to an on/off capturable marker and a card-details popup button
 * through write-only properties.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Common.PopupButtons;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;


namespace BridaFen.Pulse.App.Controllers.StageInfo
{
    /// <summary>
    /// Controles cards on round info
    /// </summary>
    public class WaveInfoCardController : MonoBehaviour
    {
        [SerializeField]
        OnState capturableState;
        [SerializeField]
        CardDetailsPopupButton cardDetailsButton;

        public bool IsCapturable
        {
            // All setters except EnemyCharacterStats use their fields without a null check, so
            // both serialized fields must be assigned.
            set { capturableState.On = value; }
        }

        public long CharacterId
        {
            set { cardDetailsButton.characterId = value; }
        }

        public int SkillLevel
        {
            set { cardDetailsButton.skillLevel = value; }
        }
        public int CharacterLevel
        {
            set
            {
                cardDetailsButton.ignoreOwnedCard = true;
                // Wave cards open their details at the given level with maxLevel off.
                cardDetailsButton.maxLevel = false;
                cardDetailsButton.characterLevel = value;
            }
        }

        public IEnemyCharacterStats EnemyCharacterStats
        {
            set
            {
                if (cardDetailsButton != null)
                {
                    cardDetailsButton.enemyCharacterStats = value;
                }
            }
        }
    }
}
