/*
 * Shows the result of a finished PvP season and hands its rewards on to a reward cut-in popup.
 * Initialize looks up the tier and season master-data entries by the ids carried in the request's
 * season result, then passes them to the view together with the bonus. ShowRewards pushes a
 * "RewardCutinPopup" request built from the result's rewards. That request carries the gamer's
 * current PvP season model only when its reward type is PER_SEASON_REWARD, and otherwise null.
 * This popup's Close is handed on as the cut-in's callback.
 */
using System;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Popups.Pvp;

using UnityEngine;
using Zenject;
using BridaFen.MVP.Popups.Base;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class PvpSeasonResultPopupController : BasePopupController<PvpSeasonResultPopupRequestData>
    {
        [Inject]
        private IDataModelService _dataModelService;

        [Inject]
        private IPopupRequestService _popupRequestService;

        [Inject]
        private IPopupService _popupService;
        [Inject]
        private IGamerService _gamerService;
        [Inject]
        private IEventService _eventService;

        [SerializeField]
        private PvpSeasonResultPopupView pvpSeasonResultPopupView;

        public override void Initialize()
        {
            var IPvpTiers = _dataModelService.GetMasterDataModelEntryById<IPvpTiers>(_modelData.parameters.PvpSeasonResult.TierId);
            // The season id is converted with Convert.ToInt64 before the lookup, while the tier id
            // is passed as it stands.
            var IPvpSeason = _dataModelService.GetMasterDataModelEntryById<IPvpSeason>(Convert.ToInt64(_modelData.parameters.PvpSeasonResult.SeasonId));

            pvpSeasonResultPopupView.SetUI(IPvpTiers, _modelData.parameters.PvpSeasonResult.Bonus, IPvpSeason);
        }

        public void ShowRewards()
        {
            // Stays null unless a current PvP season exists, it has a season model, and that
            // model's reward type is PER_SEASON_REWARD.
            IPvpSeason TempOriginalSeason = null;
            bool AllowSeasonStampsCutin = true;
            IGamerPvpSeason PvpSeason = _gamerService.GetCurrentGamer().CurrentPvp;
            if (PvpSeason != null)
            {
                TempOriginalSeason = PvpSeason.SeasonModel;
                if (TempOriginalSeason != null)
                {
                    // For example, any other reward type sets this to false, and the next check
                    // then drops the season model back to null.
                    AllowSeasonStampsCutin = TempOriginalSeason.EventRewardType == EventConstants.PvpEventRewardType.PER_SEASON_REWARD;
                }

                // When there is no current PvP season, the flag keeps its default of true but
                // nothing reads it, so the season passed on stays null.
                if (TempOriginalSeason != null && !AllowSeasonStampsCutin) TempOriginalSeason = null;
            }
            // Close is passed as the final argument, so the cut-in request holds the callback that
            // ends this popup.
            PopupRequestModel popupRequestModel = _popupRequestService.GetRewardCutinPopup("RewardCutinPopup", _modelData.parameters.PvpSeasonResult.Rewards, (IEventReward)null, TempOriginalSeason, Close);
            _popupService.Push(popupRequestModel, LoadingType.TimeBasedSpinnerOverlay);
        }        
    }
}
