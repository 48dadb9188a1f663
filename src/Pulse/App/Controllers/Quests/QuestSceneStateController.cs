/*
 * Chooses and enters the starting quest tab, then keeps the event tab's lock indicator in line
 * with whether an event pin board model is active. EnterFirstState uses an explicit tab index if
 * one is given. Otherwise it walks a fixed priority: claimable event items, claimable tutorial
 * items, claimable daily quests, then active event and tutorial boards. Every EnterState call,
 * including the one that ends that choice, refreshes the lock.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Common.StateControllers;
using BridaFen.Pulse.App.LoadingModule.Quests;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.Domain.PinboardModule.Services;
using BridaFen.Pulse.Domain.PinboardModule.Enums;
using BridaFen.Pulse.Domain.Services;

namespace BridaFen.Pulse.App.Controllers.Quests
{
    public class QuestSceneStateController : RadioButtonPresentationStateController<QuestSceneTabType>
    {
        #region - Fields -

        [SerializeField]
        private ButtonOnOffState eventLockState;
        #endregion

        #region - Dependency Injection -

        [Inject]
        private IPinBoardService _pinBoardService;
        [Inject]
        private IGamerService _gamerService;

        #endregion

        #region - Private functions -

        private void ConfigureEventTab()
        {
            eventLockState.On = !IsEventPinBoardModelActive();
        }

        #endregion

        #region - Public functions -

        public void EnterFirstState(int startTabIdx)
        {
            // Daily is kept when no rule below matches; e.g. with -1, no claims and no active
            // boards, Daily is entered.
            var firstTab = QuestSceneTabType.Daily;
            if (startTabIdx != -1)
            {
                // Any index other than -1 is cast straight to the tab enum without further checks.
                firstTab = (QuestSceneTabType)startTabIdx;
            }
            else if (HasClaimablePinBoardItem(PinBoardType.EVENT))
            {
                firstTab = QuestSceneTabType.Event;
            }
            else if (HasClaimablePinBoardItem(PinBoardType.TUTORIAL))
            {
                firstTab = QuestSceneTabType.PinBoard;
            }
            else if (HasClaimableDailyQuests())
            {
                firstTab = QuestSceneTabType.Daily;
            }
            else if (IsPinBoardActive(PinBoardType.EVENT))
            {
                firstTab = QuestSceneTabType.Event;
            }
            else if (IsPinBoardActive(PinBoardType.TUTORIAL))
            {
                firstTab = QuestSceneTabType.PinBoard;
            }
            EnterState(firstTab);
        }
        public override void EnterState(QuestSceneTabType key, bool forceRefresh = false)
        {
            base.EnterState(key, forceRefresh);
            ConfigureEventTab();
        }

        private bool HasClaimablePinBoardItem(PinBoardType type)
        {
            return _pinBoardService.ActiveClaimCount(type) > 0;
        }

        private bool HasClaimableDailyQuests()
        {
            // Daily quests count as claimable when the current gamer has any completed
            // achievements.
            return _gamerService.GetCurrentGamer().CompletedAchievementsCount > 0;
        }

        private bool IsPinBoardActive(PinBoardType type)
        {
            return _pinBoardService.GetActivePinBoard(type) != null;
        }
        private bool IsEventPinBoardModelActive()
        {
            if (_pinBoardService == null)
            {
                // With no service injected the event is treated as active, so the lock is switched
                // off.
                return true;
            }
            return _pinBoardService.GetActiveEventPinBoardModel() != null;
        }

        #endregion
    }
}
