/*
 * Scroll list cell that shows one player row and forwards taps back to its data. On the first
 * SetData it injects its own dependencies, then reads the deck power divisor and fills the item
 * view according to whether the row is a guild member or a recent opponent. RefreshCellView
 * updates only the selection highlight, which is enough when the selected row changes.
 */
using BridaFen.GuildModule.Enums;
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Presentation.Popups.PlayerSelect;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PlayerSelect
{
    public class PlayerSelectItemPlayerCellController : EnhancedScrollerCellView
    {
        [Inject] IKeyValueService _keyValueService;
        [Inject] ILocalizationService _localizationService;

        [SerializeField] PlayerSelectPlayerItemView itemView;

        public PlayerSelectItemCellData.PlayerCellData CellData { get; private set; }
        float deckPowerFactor;
        bool initialized = false;

        /// <summary>
        /// Injects once per cell instance, before the first read of the key-value and localization
        /// services.
        /// </summary>
        void Initialize()
        {
            if (!this.initialized)
            {
                this.gameObject.Inject();
                this.initialized = true;
            }
        }

        public void SetData(PlayerSelectItemCellData.PlayerCellData data)
        {
            this.Initialize();

            // The divisor is read again on every SetData, so each cell uses the current stored
            // value.
            this.deckPowerFactor = this._keyValueService.GetFloatValue(DeckConstants.KEY_FOR_DECK_POWER_DENOM);
            this.CellData = data;
            this.ConfigureView();
        }

        void ConfigureView()
        {
            itemView.SetupCard(this.CellData.CardId, this.CellData.ShowCard);
            itemView.SetupTierIcon(this.CellData.PvpTier, this.CellData.ShowTierIcon);
            itemView.SetName(this.CellData.Name);

            if (this.CellData.CurrentCellType == PlayerSelectItemCellData.PlayerCellData.CellType.GUILD_MEMBER)
            {
                // Deck power is MaxStrength divided by the stored divisor and rounded; 1500 with a
                // divisor of 100 shows 15.
                int deckPowerU = Mathf.RoundToInt(this.CellData.MaxStrength / this.deckPowerFactor);
                itemView.SetDeckPower(deckPowerU);
                itemView.SetMemberRank(this.CellData.Rank);
                itemView.SetLastLoginValue(this.CellData.LastLogin);
            }
            else if (this.CellData.CurrentCellType == PlayerSelectItemCellData.PlayerCellData.CellType.RECENT_OPPONENT)
            {
                // Opponent rows hide deck power, pass the None rank and show a generic localized
                // description in place of a last login time.
                itemView.HideDeckPower();
                itemView.SetMemberRank(this.CellData.Rank);
                itemView.SetGenericDescription(this._localizationService.GetStringForKey("loc_player_select_popup_opponent_desc"));
            }

            SetSelectedState(this.CellData.IsSelected);
        }

        void SetSelectedState(bool selected)
        {
            itemView.SetSelectedState(selected);
        }

        /// <summary>
        /// Called when the scroller refreshes active cells after a selection change; only the
        /// highlight is redrawn.
        /// </summary>
        public override void RefreshCellView()
        {
            this.SetSelectedState(this.CellData.IsSelected);
        }

        public void OnTapItemHandler()
        {
            // A tap before any data is assigned is ignored.
            if (this.CellData != null)
            {
                this.CellData.TriggerTapListener();
            }
        }
    }
}
