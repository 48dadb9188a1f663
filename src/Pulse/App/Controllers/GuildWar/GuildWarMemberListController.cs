/*
 * Shows the member list of either the player's guild or the opponent guild in one shared scroller.
 * It swaps the scroller's delegate when the tab controller enters the GUILD or OPPONENT tab. Both
 * delegates are filled on every Refresh, so switching tabs needs no new request. Initialize runs
 * after injection and must come before Refresh or any tab change, since it prepares the delegates
 * and the scroller.
 */
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.App.Controllers.GuildWar;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;
using EnhancedUI.EnhancedScroller;
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
    public class GuildWarMemberListController : MonoBehaviour
    {
        [SerializeField] private EnhancedScroller scroller;
        [SerializeField] private GuildWarMemberListCellView cellPrefab;
        [SerializeField] private GuildWarTabController tabController;

        /// <summary>
        /// Each delegate keeps one guild's member data; both share the same cell prefab.
        /// </summary>
        GuildWarMemberListDelegate gamerGuildMemberListDelegate = new GuildWarMemberListDelegate();
        GuildWarMemberListDelegate opponentGuildMemberListDelegate = new GuildWarMemberListDelegate();

        [PostInject]
        public void Initialize ()
        {
            gamerGuildMemberListDelegate.Initialize(cellPrefab);
            opponentGuildMemberListDelegate.Initialize(cellPrefab);
            scroller.Setup();
            // Removing before adding keeps a single subscription if Initialize runs more than
            // once.
            tabController.OnStateEntered -= HandleTabStateEntered;
            tabController.OnStateEntered += HandleTabStateEntered;
        }

        public void Refresh (IGuildWar guildWar)
        {
            // A null war keeps the delegates' previous data instead of clearing the lists.
            if (guildWar == null)
            {
                return;            
            }
            gamerGuildMemberListDelegate.Refresh(guildWar.GamerGuildWarGuild);
            opponentGuildMemberListDelegate.Refresh(guildWar.OpponentGuildWarGuild);
            // Redraws with whichever delegate the scroller currently has.
            scroller.ForceRefresh(false);
        }

        private void HandleTabStateEntered (GuildWarConstants.SceneTabs newStateKey, GuildWarConstants.SceneTabs prevStateKey)
        {
            // Tabs other than GUILD and OPPONENT leave the current delegate in place.
            switch (newStateKey)
            {
                case GuildWarConstants.SceneTabs.GUILD:
                    SetDelegate(gamerGuildMemberListDelegate);
                    break;
                case GuildWarConstants.SceneTabs.OPPONENT:
                    SetDelegate(opponentGuildMemberListDelegate);
                    break;
            }
        }

        private void SetDelegate(GuildWarMemberListDelegate newDelegate)
        {
            scroller.Delegate = newDelegate;
            scroller.ForceRefresh(true);
        }

    }
}
