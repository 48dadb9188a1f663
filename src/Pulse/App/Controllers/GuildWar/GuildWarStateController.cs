/*
 * Maps a war and its event to presentation states. The war's own state goes to this controller,
 * the event state goes to a separate event state controller, and an extra state is entered when a
 * pre-started event already has a READY war. The minimum guild size and active member count from
 * the event's contents become arguments of the two localized "not enough" messages before the
 * state is entered.
 */
using BridaFen.PresentationStates.Controllers;
using BridaFen.PresentationStates.States;
using BridaFen.Pulse.App.Controllers.Common.States;
using BridaFen.Pulse.App.Controllers.Event;
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
    public class GuildWarStateController : BasePresentationStateController<GuildWarConstants.GuildWarState>
    {
        [SerializeField] private LocalizedTextPresentationState notEnoughMembersLocalizationState;
        [SerializeField] private LocalizedTextPresentationState notEnoughActiveMembersLocalizationState;
        [SerializeField] private GuildWarEventStateController guildWarEventStateController;
        [SerializeField] private BasePresentationState prestartAndReadyState;

        [Inject]
        private IEventService _eventService;


        /// <summary>
        /// Write-only; the value is only passed on as the format argument of the not-enough-members
        /// text.
        /// </summary>
        private int MinGuildSize
        {
            set
            {
                notEnoughMembersLocalizationState.SetArgs(value);
            }
        }

        private int MinActiveMembers
        {
            set
            {
                notEnoughActiveMembersLocalizationState.SetArgs(value);
            }
        }


        public void Refresh(IEvent guildWarEvent, IGuildWar guildWar)
        {
            if (guildWar == null)
            {
                // No war shows NONE and skips the event state and the message arguments.
                EnterState(GuildWarConstants.GuildWarState.NONE, true);
                return;
            }

            if (guildWarEvent != null)
            {
                IEventGuildWarContents guildWarContent = guildWarEvent.GuildWarContents;
                if (guildWarContent != null)
                {
                    // Set before EnterState, so the arguments are in place when the state shows.
                    MinGuildSize = guildWarContent.MinGuildSize;
                    MinActiveMembers = guildWarContent.MinActiveMembers;
                }
            }
            EnterState(guildWar.GuildWarState, true);

            if (guildWarEvent != null)
            {
                EventConstants.EventState eventState = guildWarEvent.EventState;
                guildWarEventStateController.EnterState(eventState, true);

                // E.g. PRE_STARTED together with READY also enters prestartAndReadyState.
                if(eventState == EventConstants.EventState.PRE_STARTED && guildWar.GuildWarState == GuildWarConstants.GuildWarState.READY) 
                {
                    prestartAndReadyState.EnterState(null);
                }
            }
        }
    }
}
