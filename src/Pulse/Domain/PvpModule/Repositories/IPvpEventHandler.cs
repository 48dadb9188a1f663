/*
 * Receives PvP match events: matching, mulligan, card selection and game end, plus abandon,
 * timeout and errors. Card selection and game end get the long session, which carries the end
 * result. It can also send a chat message, with a profanity filter option.
 */
using BridaFen.Chat.Domain.Models;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.PvpModule.Repositories
{
    public interface IPvpEventHandler
    {
        void OnMatchingSuccess(IPvpBattleSession pvpBattleSession);
        void OnMatchingCancel();
        void OnStartSkirmishSuccess(IPvpBattleSession pvpBattleSession);
        void OnMulliganSuccess(IPvpBattleSession pvpBattleSession);
        void OnRoundReadySuccess(IPvpBattleSession pvpBattleSession);
        void OnSelectCardSuccess(IPvpBattleSessionLong pvpBattleSessionLong);
        void OnEndGame(IPvpBattleSessionLong pvpBattleSessionLong);
        void OnAbandon(IPvpBattleSession pvpBattleSession);
        void OnTimeout();
        void OnError(IErrors error);
        void SendChatMessage(string message, bool filterProfanity, ChatMessageExtraData data);
    }
}
