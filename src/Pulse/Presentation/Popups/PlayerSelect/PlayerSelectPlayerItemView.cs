/*
 * Fills one player row of a selection list: name, guild rank, PvP tier icon, deck power, a card
 * preview, and either a last-login time or a free description. Setters write to widgets assigned
 * in the inspector, and most setters skip silently when their widget is missing. The first
 * SetupCard call builds the card preview from a prefab, and later calls reuse it. Character and
 * tier data come from the injected ICharacterService and IPvpService.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.Guild;
using BridaFen.Pulse.Presentation.Views.Pvp;
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.Domain.PvpModule.Services;
using BridaFen.GuildModule.Enums;

namespace BridaFen.Pulse.Presentation.Popups.PlayerSelect
{
    public class PlayerSelectPlayerItemView : MonoBehaviour
    {
        [Inject]
        private ICharacterService _characterService;

        [Inject]
        private IPvpService _pvpService;

        [SerializeField]
        private Text memberName;

        [SerializeField]
        private GameObject deckPowerLabelContainer;

        [SerializeField]
        private Text deckPowerText;

        [SerializeField]
        private ExtendedTextController lastLoginLabel;

        [SerializeField]
        private Text genericDescription;

        [SerializeField]
        private GuildMemberRankView memberRankView;

        [SerializeField]
        private PvpTierView pvpTierView;

        [SerializeField]
        private Transform cardContainer;

        [SerializeField]
        private Transform cardPrefab;

        [SerializeField]
        private Image contentBackground;

        [SerializeField]
        private Color selectedStateColor;

        [SerializeField]
        private Color unselectedStateColor;

        /// <summary>
        /// Built by InitializeCard when first needed and kept for the life of the row, so repeated
        /// SetupCard calls update one card instead of spawning more.
        /// </summary>
        private AbstractCardController cardController;

        public void SetSelectedState(bool selected)
        {
            if (contentBackground != null)
            {
                contentBackground.color = !selected ? unselectedStateColor : selectedStateColor;
            }
        }

        /// <summary>
        /// Without a card container nothing happens, not even card creation. With showCard false
        /// the card is only hidden, and its last character stays until a later call shows it.
        /// </summary>
        public void SetupCard(long cardId, bool showCard)
        {
            if (cardContainer != null)
            {
                if (cardController == null)
                {
                    InitializeCard();
                }

                cardController.gameObject.SetActive(showCard);
                if (showCard)
                {
                    cardController.UpdateCharacter(_characterService.GetCharacterById(cardId), false, false);
                }
            }
        }

        /// <summary>
        /// The icon is hidden, not cleared, when showIcon is false, and the tier lookup runs only
        /// when the icon is shown, so pvpTierId is ignored otherwise.
        /// </summary>
        public void SetupTierIcon(int pvpTierId, bool showIcon)
        {
            pvpTierView.gameObject.SetActive(showIcon);
            if (showIcon)
            {
                pvpTierView.SetTier(_pvpService.GetTierById(pvpTierId));
            }
        }

        public void SetName(string name)
        {
            if (memberName != null)
            {
                memberName.text = name;
            }
        }

        /// <summary>
        /// Assigns the deck power value to the appropriate label
        /// </summary>
        /// <param name="deckPower"> Value of the deck power field </param>
        public void SetDeckPower(int deckPower)
        {
            if (deckPowerText != null)
            {
                // Both the label container and the value are switched on, which undoes an earlier
                // HideDeckPower. The number becomes text by concatenation with an empty string.
                deckPowerLabelContainer.gameObject.SetActive(true);
                deckPowerText.gameObject.SetActive(true);
                deckPowerText.text = string.Empty + deckPower;
            }
        }

        public void HideDeckPower()
        {
            if (deckPowerText != null)
            {
                deckPowerText.gameObject.SetActive(false);
                deckPowerLabelContainer.gameObject.SetActive(false);
            }
        }

        public void SetMemberRank(GuildRank rank)
        {
            if (memberRankView != null)
            {
                memberRankView.Initialize(rank);
            }
        }

        /// <summary>
        /// Hides the generic description first, and SetGenericDescription hides this label in turn,
        /// so a row shows whichever of the two was set last.
        /// </summary>
        public void SetLastLoginValue(TimeSpan lastLogin)
        {
            HideGenericDescription();
            if (lastLoginLabel != null)
            {
                lastLoginLabel.gameObject.SetActive(true);
                // Uses the largest whole unit. 2 days 5 hours shows "2" with the days suffix, 0
                // days 3 hours shows "3" with the hours suffix, and 45 minutes shows an empty
                // value with the third key. A negative span reaches the last branch.
                if (lastLogin.Days > 0)
                {
                    lastLoginLabel.SuffixLocalizationKey = "loc_guild_member_last_login_sufix_days";
                    lastLoginLabel.Value = lastLogin.Days.ToString();
                }
                else if (lastLogin.Hours > 0)
                {
                    lastLoginLabel.SuffixLocalizationKey = "loc_guild_member_last_login_sufix_hours";
                    lastLoginLabel.Value = lastLogin.Hours.ToString();
                }
                else
                {
                    lastLoginLabel.SuffixLocalizationKey = "loc_guild_member_last_login_sufix_hours_less";
                    lastLoginLabel.Value = string.Empty;
                }
            }
        }

        public void SetGenericDescription(string description)
        {
            HideLastLoginLabel();
            if (genericDescription != null)
            {
                genericDescription.gameObject.SetActive(true);
                genericDescription.text = description;
            }
        }

        private void HideLastLoginLabel()
        {
            if (lastLoginLabel != null)
            {
                lastLoginLabel.gameObject.SetActive(false);
            }
        }

        private void HideGenericDescription()
        {
            if (genericDescription != null)
            {
                genericDescription.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Instantiates the prefab, reparents it under the card container and takes its
        /// BaseCardController. The one-argument SetParent keeps world position, so the scale and
        /// position reset that follow are what place the card inside the container.
        /// </summary>
        private void InitializeCard()
        {
            var card = GameObject.Instantiate(cardPrefab);
            card.SetParent(cardContainer);
            card.localScale = Vector3.one;
            card.localPosition = Vector3.zero;
            cardController = card.GetComponent<BaseCardController>();
        }
    }
}
