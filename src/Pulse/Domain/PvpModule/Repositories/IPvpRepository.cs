/*
 * Exposes PvP for the client: the current session and state, tier lookups, and one request per
 * match step, from Start through skirmish, mulligan, round ready and card selection to forfeit. It
 * also sends refresh, cancel, emotion and opponent requests. Most requests decode into a
 * caller-chosen response type with optional callbacks, while Start takes none. An IPvpEventHandler
 * can be set and reset alongside.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule.Constants;

namespace BridaFen.Pulse.Domain.PvpModule.Repositories
{
    public interface IPvpRepository
    {

        event System.Action<long, bool> OnEmotionReceived;

        IPvpSession GetCurrentPvpSession();
        PvpConstants.PvpState GetCurrentPvpState();
        IPvpTiers GetTierById(long tierId);
        IPvpTiers GetLastTier();
        bool IsLastTier(long tierId);
        List<IPvpTiers> GetSortedPvpTiers();
        /// <summary>
        /// Takes the whole end result plus a gamer id, whereas IPvpFactory works on a single result
        /// gamer, a win flag and a tier list.
        /// </summary>
        List<IPvpObtainedTier> GetObtainedTiers(IPvpEndResult endResult, long gamerId);
        IPvpTiers GetTierForPoints(int points);
        void SetPvpEventHandler(IPvpEventHandler pvpEventHandler);
        void ResetPvpEventHandler();
        /// <summary>
        /// Takes a raw int battle type; the service also accepts the BattleConstants enum. No
        /// callbacks are taken, unlike the other requests.
        /// </summary>
        void Start(int battleType, int seasonId, int deckId, string matchOption = null);
        void Refresh<T>(System.Action<T> onCompleteSuccess = null, System.Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new();
        void Cancel<T>(System.Action<T> onCompleteSuccess = null, System.Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new();
        void StartSkirmish<T>(System.Action<T> onCompleteSuccess = null, System.Action<IErrors> errorCallback = null)
            where T : BaseResponse, new();
        void Mulligan<T>(int[] discards, System.Action<T> onCompleteSuccess = null,
            System.Action<IErrors> errorCallback = null) where T : BaseResponse, new();
        void RoundReady<T>(int turn, System.Action<T> onCompleteSuccess = null,
            System.Action<IErrors> errorCallback = null) where T : BaseResponse, new();
        /// <summary>
        /// selectedUnit and useSkill are nullable, so a selection can leave either one unset.
        /// </summary>
        void SelectCard<T>(int turn, int? selectedUnit, bool? useSkill, System.Action<T> onCompleteSuccess = null,
            System.Action<IErrors> onCompleteError = null) where T : BaseResponse, new();
        void Forfeit<T>(System.Action<T> onCompleteSuccess = null, System.Action<IErrors> errorCallback = null)
            where T : BaseResponse, new();
        void SendEmotion<T>(long emotionId, System.Action<T> onCompleteSuccess = null,
            System.Action<IErrors> onCompleteError = null) where T : BaseResponse, new();
        void GetOpponentList<T>(System.Action<T> onCompleteSuccess, System.Action<IErrors> onCompleteError)
            where T : BaseResponse, new();
        void GetOpponentValidate<T>(string identifier, System.Action<T> onCompleteSuccess, System.Action<IErrors> onCompleteError)
            where T : BaseResponse, new();
    }
}
