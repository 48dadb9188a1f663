/*
 * Routes PvP events during a battle to the BattleController. Session updates for skirmish start,
 * mulligan, round ready and card selection go to the controller's current battle handler. End of
 * game, abandon and timeout act on the controller directly, and chat messages go out as guild chat
 * messages through it.
 */
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule;
using UnityEngine;
 using BridaFen.Pulse.App.Battle;
 using BridaFen.Chat.Domain.Models;

namespace BridaFen.Pulse.App.Pvp
{
    public class BattlePvpEventHandler : AbstractPvpEventHandler<BattleController>
    {
        #region - Overridden Functions -

        public override void OnStartSkirmishSuccess(IPvpBattleSession pvpBattleSession)
        {
            // The base call is an empty body; the work is the forwarding below.
            base.OnStartSkirmishSuccess(pvpBattleSession);

            IBaseBattleHandler battleHandler = Controller.GetCurrentBattleHandler();

            // With no current battle handler the update is dropped.
            if (battleHandler != null)
            {
                battleHandler.StartBattleSuccess(pvpBattleSession);
            }
        }

        public override void OnMulliganSuccess(IPvpBattleSession pvpBattleSession)
        {
            base.OnMulliganSuccess(pvpBattleSession);

            IBaseBattleHandler battleHandler = Controller.GetCurrentBattleHandler();

            if (battleHandler != null)
            {
                battleHandler.MulliganSuccess(pvpBattleSession);
            }
        }

        public override void OnRoundReadySuccess(IPvpBattleSession pvpBattleSession)
        {
            base.OnRoundReadySuccess(pvpBattleSession);

            IBaseBattleHandler battleHandler = Controller.GetCurrentBattleHandler();

            if (battleHandler != null)
            {
                battleHandler.RoundReadySuccess(pvpBattleSession);
            }
        }


        public override void OnSelectCardSuccess(IPvpBattleSessionLong pvpBattleSessionLong)
        {
            base.OnSelectCardSuccess(pvpBattleSessionLong);

            IBaseBattleHandler battleHandler = Controller.GetCurrentBattleHandler();

            if (battleHandler != null)
            {
                battleHandler.SelectCardSuccess(pvpBattleSessionLong);
            }
        }

        public override void OnEndGame(IPvpBattleSessionLong pvpBattleSessionLong)
        {
            // The session is cast with as, so UpdateBattleState receives null when it does not
            // implement IGamerBattleSessionLong; the battle is force-ended either way.
            Controller.UpdateBattleState(pvpBattleSessionLong as IGamerBattleSessionLong);
            Controller.ForceEndBattle();
        }

        public override void OnAbandon(IPvpBattleSession pvpBattleSession)
        {
            // An abandon stops the battle without reading the session.
            Controller.StopBattle();
        }

        public override void OnTimeout()
        {
            Controller.TimeoutBattle();
        }
        
        /// <summary>
        /// Overridden with an empty body, so errors during battle trigger no action here.
        /// </summary>
        public override void OnError(IErrors error)
        {
        }

        public override void SendChatMessage(string message, bool filterProfanity, ChatMessageExtraData data)
        {
            Controller.SendGuildChatMessage(message, filterProfanity, data);
        }
        #endregion
    }
}
