/*
 * Shows the main reward the current player would get from the guild war and opens the prizes scene
 * on click. Refresh returns any previous reward view to the factory and clears the count. Only for
 * a started event with a war and a player guild does it pick the win or lose reward structure and
 * look up the reward for the player's own event points. initialized records whether that lookup
 * ran, and GoToRewardScene does nothing otherwise.
 */
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;
using BridaFen.Pulse.Domain.GuildWarModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
    public class GuildWarRewardButtonController : MonoBehaviour
    {
        [Inject] private IRewardInfoFactory _rewardInfoFactory;
        [Inject] private IGuildWarService _guildWarService;
        [Inject] private IDataModelService _dataModelService;
        [Inject] private IScreenNavigationService _screenNavigationService;
        [Inject] private ISceneRequestService _sceneRequestService;
        [Inject] private IGamerService _gamerService;

        [SerializeField] private Transform rewardContainer;
        [SerializeField] private Text rewardCountText;

        private UIRewardInfo rewardInfo;
        private IGuildWar guildWar;

        private bool initialized;

        public void Refresh(IEvent currentGuildWarEvent, IGuildWar guildWar)
        {
            this.guildWar = guildWar;
            // Reset first, so an early return leaves the button inert.
            initialized = false;

            // The previous view goes back to the factory before a new one can be made, so at most
            // one is held.
            if (rewardInfo != null)
            {
                _rewardInfoFactory.ReturnObject(rewardInfo);
                rewardInfo = null;
            }

            rewardCountText.text = string.Empty;

            // Pre-started events, missing wars or a missing player guild leave the reward area
            // empty.
            if (currentGuildWarEvent == null || currentGuildWarEvent.IsPreStarted || guildWar == null || guildWar.GamerGuildWarGuild == null)
            {
                return;
            }

            initialized = true;
            GuildWarConstants.GuildIndex winner = guildWar.GetWinner;
            // A NONE winner counts as not losing, so a war with no winner yet shows the win
            // structure.
            bool guildNotLosing = winner == GuildWarConstants.GuildIndex.GAMER || winner == GuildWarConstants.GuildIndex.NONE;
            long gamerId = _gamerService.GetCurrentGamer().Id;
            // The player's own EP within their guild decides which reward the service returns from
            // the chosen structure.
            long playerEP = this.guildWar.GamerGuildWarGuild.GetMemberEventPoints(gamerId);

            IReward reward = _guildWarService.GetMainRewardForEp(guildNotLosing ? currentGuildWarEvent.GuildWarContents.WinWarRewardStructureId : currentGuildWarEvent.GuildWarContents.LoseWarRewardStructureId, playerEP);
            if (reward != null)
            {
                rewardInfo = _rewardInfoFactory.Create(reward);
                // Passing false keeps the view's local layout values instead of its world position
                // when it moves into the container.
                rewardInfo.Transform.SetParent(rewardContainer, false);
                rewardInfo.FixRectTransform();
                // E.g. a quantity of 5 shows "x5".
                rewardCountText.text = "x" + rewardInfo.Quantity;
            }
            
        }

        public void GoToRewardScene()
        {
            if (initialized)
            {
                // Passes the war from the last Refresh to the prizes scene, which loads full
                // screen.
                _screenNavigationService.Push(_sceneRequestService.BuildSceneRequestModel<GuildWarPrizesSceneRequestModel>("GuildWarPrizesScene", guildWar), LoadingType.FullScreen, false, true);
            }
        }

    }
}
