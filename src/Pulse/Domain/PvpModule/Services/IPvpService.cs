/*
 * Service face of PvP play with the same members as the repository, plus a Start overload that
 * takes the BattleConstants enum instead of an int. Here the opponent list and validation requests
 * make the error callback optional, while the repository requires it.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using BridaFen.Pulse.Domain.PvpModule.Repositories;

namespace BridaFen.Pulse.Domain.PvpModule.Services
{
    public interface IPvpService
    {
        /// <summary>
        /// Same event signature as the repository's, with a long and a bool argument.
        /// </summary>
        event System.Action<long, bool> OnEmotionReceived;

        IPvpSession GetCurrentPvpSession();
        PvpConstants.PvpState GetCurrentPvpState();
        IPvpTiers GetTierById(long tierId);
        List<IPvpTiers> GetSortedPvpTiers();
        IPvpTiers GetLastTier();
        bool IsLastTier(long tierId);
        /// <summary>
        /// Picks the gamer's result out of the full end result by id, unlike IPvpFactory, which is
        /// handed a single result gamer.
        /// </summary>
        List<IPvpObtainedTier> GetObtainedTiers(IPvpEndResult endResult, long gamerId);
        IPvpTiers GetTierForPoints(int points);
        /// <summary>
        /// Takes an IPvpEventHandler from the repositories namespace; ResetPvpEventHandler takes no
        /// argument.
        /// </summary>
        void SetPvpEventHandler(IPvpEventHandler pvpEventHandler);
        void ResetPvpEventHandler();
        void Start(int battleType, int seasonId, int deckId, string matchOption = null);
        /// <summary>
        /// Enum form of Start, matching the int and enum battle type pair that IPvpSession and
        /// IPvpStartBattle both expose.
        /// </summary>
        void Start(BattleConstants.BattleType battleType, int seasonId, int deckId, string matchOption = null);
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
        /// Turn plus nullable unit and skill choices; callbacks default to null.
        /// </summary>
        void SelectCard<T>(int turn, int? selectedUnit, bool? useSkill, System.Action<T> onCompleteSuccess = null,
            System.Action<IErrors> onCompleteError = null) where T : BaseResponse, new();
        void Forfeit<T>(System.Action<T> onCompleteSuccess = null, System.Action<IErrors> errorCallback = null)
            where T : BaseResponse, new();
        void SendEmotion<T>(long emotionId, System.Action<T> onCompleteSuccess = null,
            System.Action<IErrors> onCompleteError = null) where T : BaseResponse, new();
        void GetOpponentList<T>(System.Action<T> onCompleteSuccess, System.Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new();
        void GetOpponentValidate<T>(string identifier, System.Action<T> onCompleteSuccess, System.Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new();
    }
}
