/*
 * Exposes PvP matchmaking, tier lookups and in-match actions by forwarding every call to an
 * injected IPvpRepository, keeping no state beyond that reference. The constructor refuses a null
 * repository, so every later forwarding call has a target. Request methods pass the caller's
 * success and error callbacks through unchanged, with T limited to BaseResponse subclasses that
 * have a parameterless constructor. Subscriptions to OnEmotionReceived attach directly to the
 * repository's event rather than to this service.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using BridaFen.Pulse.Domain.PvpModule.Repositories;

namespace BridaFen.Pulse.Domain.PvpModule.Services {
	public class PvpService : IPvpService {
		IPvpRepository _pvpRepository;

		/// <summary>
		/// Rejecting null here means no forwarding method needs its own null check.
		/// </summary>
		public PvpService(IPvpRepository pvpRepository) {
			if (pvpRepository == null) {
				throw new ArgumentNullException("IPvpRepository == null");
			}

			_pvpRepository = pvpRepository;
		}

		/// <summary>
		/// The service keeps no handler list of its own. Removal only works when the same delegate
		/// instance that was added is passed back to the repository's event.
		/// </summary>
		public event Action<long, bool> OnEmotionReceived {
			add { _pvpRepository.OnEmotionReceived += value; }
			remove { _pvpRepository.OnEmotionReceived -= value; }
		}

		public IPvpSession GetCurrentPvpSession() {
			return _pvpRepository.GetCurrentPvpSession();
		}

		public PvpConstants.PvpState GetCurrentPvpState() {
			return _pvpRepository.GetCurrentPvpState();
		}

		public IPvpTiers GetTierById(long tierId) {
			return _pvpRepository.GetTierById(tierId);
		}

		public List<IPvpTiers> GetSortedPvpTiers() {
			return _pvpRepository.GetSortedPvpTiers();
		}

		public IPvpTiers GetLastTier() {
			return _pvpRepository.GetLastTier();
		}

		public bool IsLastTier(long tierId) {
			return _pvpRepository.IsLastTier(tierId);
		}

		public List<IPvpObtainedTier> GetObtainedTiers(IPvpEndResult endResult, long gamerId) {
			return _pvpRepository.GetObtainedTiers(endResult, gamerId);
		}

		public IPvpTiers GetTierForPoints(int points) {
			return _pvpRepository.GetTierForPoints(points);
		}

		/// <summary>
		/// The handler is stored by the repository, so it is shared by everything that uses that
		/// repository instance.
		/// </summary>
		public void SetPvpEventHandler(IPvpEventHandler pvpEventHandler) {
			_pvpRepository.SetPvpEventHandler(pvpEventHandler);
		}

		public void ResetPvpEventHandler() {
			_pvpRepository.ResetPvpEventHandler();
		}

		/// <summary>
		/// matchOption defaults to null, and that null is passed to the repository unchanged.
		/// </summary>
		public void Start(int battleType, int seasonId, int deckId, string matchOption = null) {
			_pvpRepository.Start(battleType, seasonId, deckId, matchOption);
		}

		/// <summary>
		/// Casts the enum to its underlying int and reuses the int overload, so both overloads
		/// reach the repository the same way. For example, a member with value 3 arrives as
		/// battleType 3.
		/// </summary>
		public void Start(BattleConstants.BattleType battleType, int seasonId, int deckId, string matchOption = null) {
			Start((int)battleType, seasonId, deckId, matchOption);
		}

		/// <summary>
		/// Both callbacks default to null and are forwarded as given. Handling of a missing
		/// callback is left to the repository.
		/// </summary>
		public void Refresh<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new() {
			_pvpRepository.Refresh<T>(onCompleteSuccess, onCompleteError);
		}

		public void Cancel<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new() {
			_pvpRepository.Cancel<T>(onCompleteSuccess, onCompleteError);
		}

		public void StartSkirmish<T>(Action<T> onCompleteSuccess = null, Action<IErrors> errorCallback = null) where T : BaseResponse, new() {
			_pvpRepository.StartSkirmish<T>(onCompleteSuccess, errorCallback);
		}

		public void Mulligan<T>(int[] discards, Action<T> onCompleteSuccess = null, Action<IErrors> errorCallback = null) where T : BaseResponse, new() {
			_pvpRepository.Mulligan<T>(discards, onCompleteSuccess, errorCallback);
		}

		public void RoundReady<T>(int turn, Action<T> onCompleteSuccess = null, Action<IErrors> errorCallback = null) where T : BaseResponse, new() {
			_pvpRepository.RoundReady<T>(turn, onCompleteSuccess, errorCallback);
		}

		/// <summary>
		/// A null selectedUnit or useSkill is forwarded as null rather than replaced with a
		/// default.
		/// </summary>
		public void SelectCard<T>(int turn, int? selectedUnit, bool? useSkill, Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new() {
			_pvpRepository.SelectCard<T>(turn, selectedUnit, useSkill, onCompleteSuccess, onCompleteError);
		}

		public void Forfeit<T>(Action<T> onCompleteSuccess = null, Action<IErrors> errorCallback = null) where T : BaseResponse, new() {
			_pvpRepository.Forfeit<T>(onCompleteSuccess, errorCallback);
		}

		public void SendEmotion<T>(long emotionId, Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new() {
			_pvpRepository.SendEmotion<T>(emotionId, onCompleteSuccess, onCompleteError);
		}

		/// <summary>
		/// Unlike the other request methods, onCompleteSuccess has no default here, so callers must
		/// pass it explicitly, even if only as null.
		/// </summary>
		public void GetOpponentList<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError = null) where T : BaseResponse, new() {
			_pvpRepository.GetOpponentList<T>(onCompleteSuccess, onCompleteError);
		}

		public void GetOpponentValidate<T>(string identifier, Action<T> onCompleteSuccess, Action<IErrors> onCompleteError = null) where T : BaseResponse, new() {
			_pvpRepository.GetOpponentValidate<T>(identifier, onCompleteSuccess, onCompleteError);
		}
	}
}
