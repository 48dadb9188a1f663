/*
 * Fills a player-picker popup with a scrolling list of recent opponents and guild members and
 * reports the chosen gamer id back to the popup controller. Initialize shows a spinner, measures
 * each row prefab's height, wires the view's buttons and requests the opponent list. The response
 * is turned into rows by a coroutine that yields one frame per player row, then hands the list to
 * the scroll delegate and stops the spinner. Tapping a row runs SelectPlayer through the row's tap
 * listener, which moves the single selected flag and enables the select button. Select and cancel
 * are forwarded to the popup controller, which closes the popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.GuildModule.Enums;
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.PvpModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Popups.PlayerSelect;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using LoadingType = BridaFen.Pulse.App.LoadingModule.LoadingType;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.KeyValueModule.Services;

namespace BridaFen.Pulse.App.Controllers.PlayerSelect
{
    public class PlayerSelectController : MonoBehaviour
    {
        /// <summary>
        /// Localization keys for section headings and for the messages shown when a section is
        /// empty.
        /// </summary>
        const string DIVIDER_TITLE_RECENT_OPPONENTS = "loc_player_select_popup_recent_group";
        const string DIVIDER_TITLE_GUILD_MEMBERS = "loc_player_select_popup_guild_group";
        const string MESSAGE_EMPTY_RECENT_OPPONENTS = "loc_player_select_popup_empty_recent";
        const string MESSAGE_EMPTY_GUILD_MEMBERS = "loc_player_select_popup_empty_guild";
        [Inject] ILoadingService _loadingService;
        [Inject] ILocalizationService _localizationService;
        [Inject] IPvpService _pvpService;
        [Inject] IErrorController _errorController;
        [Inject] IGamerService _gamerService;

        [SerializeField] PlayerSelectPopupView popupView;
        [SerializeField] EnhancedScroller scroller;
        [SerializeField] PlayerSelectPopupListElementDictionary elementDictionary;

        /// <summary>
        /// Owning popup controller, set in Initialize; select and cancel clicks are forwarded to
        /// it.
        /// </summary>
        PlayerSelectPopupController sceneController;

        PlayerSelectPopupScrollListDelegate scrollListDelegate;
        /// <summary>
        /// The one row currently marked selected; null keeps the select button disabled.
        /// </summary>
        PlayerSelectItemCellData.PlayerCellData selectedPlayerData = null;

        [SerializeField] LoadingType loadingType = LoadingType.SpinnerOverlay;
        /// <summary>
        /// Used to leave the current gamer out of the guild member rows.
        /// </summary>
        long currentGamerId;

        /// <summary>
        /// Row height per element type, filled once by CalculateCellSizes and shared by every row
        /// of that type.
        /// </summary>
        Dictionary<PlayerSelectPopupListelementType, float> cellSizes;

        public GuildMember[] GuildMembers { get; private set; }
        public PvpOpponent[] RecentOpponents { get; private set; }

        public void Initialize(PlayerSelectPopupController sceneController)
        {
            this.StartLoading();

            scrollListDelegate = new PlayerSelectPopupScrollListDelegate(scroller, elementDictionary);
            this.sceneController = sceneController;

            // Must run before any cell data is built, because each Create method reads its height
            // from cellSizes.
            CalculateCellSizes();

            popupView.Setup(ClickSelectButton, ClickCancelButton, ClickCancelButton);
            // The select button stays disabled until SelectPlayer receives a row.
            popupView.SetSelectionEnabled(false);
            currentGamerId = _gamerService.GetCurrentGamer().Id;
            _pvpService.GetOpponentList<PvpOpponentListResponse>(OnGetOpponentListSuccess, OnGetOpponentListError);
        }

        void OnGetOpponentListSuccess(PvpOpponentListResponse response)
        {
            this.GuildMembers = response.Members;
            this.RecentOpponents = response.RecentOpponents;
            // Rows are built over several frames, and the spinner stays up until the coroutine
            // finishes and calls back.
            this.StartCoroutine(
                this.CreateDataList(
                    () =>
                    {
                        this.StopLoading();
                    }
                )
            );
        }

        void OnGetOpponentListError(IErrors error)
        {
            // On failure the list is never set up, so the scroller keeps no rows.
            this.StopLoading();
            this._errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
        }

        /// <summary>
        /// A null section is left out entirely, while an empty one gets its heading plus a message
        /// row. With 2 recent opponents and 3 guild members including the current gamer, the list
        /// holds a heading, 2 players, a heading and 2 players, which is 6 rows built over 4
        /// yields.
        /// </summary>
        IEnumerator CreateDataList(Action onDone)
        {
            List<PlayerSelectItemCellData> dataList = new List<PlayerSelectItemCellData>();

            if (this.RecentOpponents != null)
            {
                dataList.Add(this.CreateDividerCellData(this._localizationService.GetStringForKey(DIVIDER_TITLE_RECENT_OPPONENTS)));
                if (this.RecentOpponents.Length > 0)
                {
                    for (int i = 0; i < this.RecentOpponents.Length; i++)
                    {
                        dataList.Add(this.CreateRecentOpponentPlayerCellData(this.RecentOpponents[i]));

                        yield return null;
                    }
                }
                else
                {
                    dataList.Add(this.CreateMessageCellData(this._localizationService.GetStringForKey(MESSAGE_EMPTY_RECENT_OPPONENTS)));
                }
            }

            if (this.GuildMembers != null)
            {
                dataList.Add(this.CreateDividerCellData(this._localizationService.GetStringForKey(DIVIDER_TITLE_GUILD_MEMBERS)));
                if (this.GuildMembers.Length > 0)
                {
                    for (int i = 0; i < GuildMembers.Length; i++)
                    {
                        // Skipped rows do not yield; a guild whose only member is the current
                        // gamer shows just its heading, because the array is not empty.
                        if (this.GuildMembers[i].GamerId == this.currentGamerId)
                        {
                            continue;
                        }

                        dataList.Add(this.CreateGuildMemberPlayerCellData(this.GuildMembers[i]));

                        yield return null;
                    }
                }
                else
                {
                    dataList.Add(this.CreateMessageCellData(this._localizationService.GetStringForKey(MESSAGE_EMPTY_GUILD_MEMBERS)));
                }
            }

            // The delegate receives the list only once every row exists, so the scroller never
            // sees a partial list.
            scrollListDelegate.Setup(dataList);

            onDone();
        }

        PlayerSelectItemCellData CreateDividerCellData(string title)
        {
            return new PlayerSelectItemCellData(new PlayerSelectItemCellData.DividerCellData(title), this.cellSizes[PlayerSelectPopupListelementType.Divider]);
        }

        PlayerSelectItemCellData CreateRecentOpponentPlayerCellData(IPvpOpponent opponent)
        {
            // Each player row carries SelectPlayer as its tap listener, which is how a tap on a
            // cell reaches this controller.
            PlayerSelectItemCellData.PlayerCellData playerCellData = new PlayerSelectItemCellData.PlayerCellData(opponent, SelectPlayer);
            return new PlayerSelectItemCellData(playerCellData, this.cellSizes[PlayerSelectPopupListelementType.Player]);
        }

        PlayerSelectItemCellData CreateGuildMemberPlayerCellData(IGuildMember guildMember)
        {
            PlayerSelectItemCellData.PlayerCellData playerCellData = new PlayerSelectItemCellData.PlayerCellData(guildMember, SelectPlayer);
            return new PlayerSelectItemCellData(playerCellData, this.cellSizes[PlayerSelectPopupListelementType.Player]);
        }

        PlayerSelectItemCellData CreateMessageCellData(string text)
        {
            return new PlayerSelectItemCellData(new PlayerSelectItemCellData.MessageCellData(text), this.cellSizes[PlayerSelectPopupListelementType.Message]);
        }

        /// <summary>
        /// Each prefab needs a matching entry for Divider, Player and Message, because the Create
        /// methods index the dictionary directly. The height comes from a LayoutElement's minHeight
        /// when one exists, and otherwise from the RectTransform's current rect height.
        /// </summary>
        void CalculateCellSizes()
        {
            this.cellSizes = new Dictionary<PlayerSelectPopupListelementType, float>(this.elementDictionary.Count);
            PlayerSelectPopupListelementType[] types = this.elementDictionary.GetKeys();
            for (int i = 0; i < types.Length; i++)
            {
                GameObject gameObject = this.elementDictionary.Get(types[i]).gameObject;

                float height = 0;
                LayoutElement layoutElement = gameObject.GetComponent<LayoutElement>();
                if (layoutElement != null)
                {
                    height = layoutElement.minHeight;
                }
                else
                {
                    height = gameObject.GetComponent<RectTransform>().rect.height;
                }

                this.cellSizes.Add(types[i], height);
            }
        }

        /// <summary>
        /// Clears the flag on the previous row before setting it on the new one, so at most one row
        /// is selected; tapping the selected row again leaves it selected.
        /// </summary>
        void SelectPlayer(PlayerSelectItemCellData.PlayerCellData cellData)
        {
            if (this.selectedPlayerData != null)
            {
                this.selectedPlayerData.IsSelected = false;
            }

            this.selectedPlayerData = cellData;

            if (this.selectedPlayerData != null)
            {
                this.selectedPlayerData.IsSelected = true;
            }

            popupView.SetSelectionEnabled(this.selectedPlayerData != null);
            // Refresh active cells to reflect selected state
            scrollListDelegate.Refresh();
        }

        void ClickSelectButton()
        {
            // Nothing happens while no row is selected.
            if (this.selectedPlayerData != null)
            {
                sceneController.ClickSelectButton(this.selectedPlayerData.GamerId);
            }
        }

        void ClickCancelButton()
        {
            // Selection is cleared before the popup controller closes the popup.
            this.selectedPlayerData = null;
            sceneController.ClickCancelButton();
        }

        protected void StartLoading()
        {
            this._loadingService.StartLoading(this.loadingType, null, null);
        }

        protected void StopLoading()
        {
            this._loadingService.StopLoading(this.loadingType, LoadingSystemType.All);
        }
    }
}
