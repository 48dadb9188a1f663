using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using DG.Tweening;
using System;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GamerControllers {
	/// <summary>
	///     Controller responsible for handling character training operations, including level-ups and costs.
	/// </summary>
	public class TrainCharacterController : MonoBehaviour {
		#region Serialized Fields

		[SerializeField]
		private TapAndHoldButton trainCharacterButton;

		[SerializeField]
		private CardLevelView cardLevelView;

		[SerializeField]
		private ConditionalPriceButtonController conditionalPriceButtonController;

		[SerializeField]
		private GamerSoftCurrencyBalanceController gamerSoftCurrencyBalanceController;

		/// <summary>
		///  The animator for the evolvable level vfx.
		/// </summary>
		[SerializeField]
		private Animator evovableAnimator;

		/// <summary>
		///  The evolvable vfx override the background's animators.
		/// </summary>
		[SerializeField]
		private GameObject buttonEvovableVFXAnimSprites;

		#endregion

		#region Dependencies

		[Inject]
		private ICharacterService _characterService;

		[Inject]
		private IGamerService _gamerService;

		[Inject]
		private IPopupRequestService _popupRequestService;

		[Inject]
		private IPopupService _popupService;

		[Inject]
		private IErrorController _errorController;

		#endregion

		private ICharacterProfileStats characterProfileStats;

		/// <summary>
		///  The event to invoke if the training has been completed.
		/// </summary>
		public event Action OnTrainingComplete = () => { };

		/// <summary>
		/// Multi-level progress: levels start at initialLevel and go up by levelCount, with
		/// totalCost summing each step's cost. It is reset at every start, finish and Initialize.
		/// </summary>
		TrainCharacterData trainCharacterOperationData;

		/// <summary>
		/// Set while a train request is out. Every entry point checks it, so only one request can
		/// be pending; success and error both clear it.
		/// </summary>
		private bool waitingForResponse;

		/// <summary>
		/// Initializes the controller with the character profile stats and sets up the UI components.
		/// </summary>
		public void Initialize(ICharacterProfileStats characterProfileStats) {
			this.characterProfileStats = characterProfileStats;

			// Disable training button if max level is reached
			if (this.characterProfileStats != null && trainCharacterButton != null) {
				trainCharacterButton.enabled = !this.characterProfileStats.IsMaxLevel;
			}

			if (trainCharacterButton) {
				// Each progress fill lasts exactly one hold period, so one level animates per hold
				// tick.
				sequenceDuration = trainCharacterButton.m_OnHoldPeriod;
			}

			if (this.characterProfileStats.IsMaxFused) {
				EnableEvoVFX();
			} else {
				DisableEvoVFX();
			}

			RefreshPriceAndBalanceLabel();

			// Drops any half-built multi-level state so a re-initialized view doesn't send levels
			// left over from the previous character.
			trainCharacterOperationData.Reset();
		}

		private void OnDisable() {
			DisableEvoVFX();
		}

		private void OnEnable() {
			if (characterProfileStats != null && characterProfileStats.IsMaxFused) {
				EnableEvoVFX();
			}
		}

		/// <summary>
		/// Refreshes the price and balance labels based on the total cost.
		/// </summary>
		private void RefreshPriceAndBalanceLabel(int fromLevel = -1) {
			if (conditionalPriceButtonController) {
				// fromLevel -1 asks the service for the cost from the character's own level;
				// multi-level passes the level reached so far.
				long cost = CalculateLevelUpCost(characterProfileStats, fromLevel);
				conditionalPriceButtonController.SetItemPrice(new ItemPrice(BankConstants.ProductType.ITEM, 1, (int)cost));
			}

			if (gamerSoftCurrencyBalanceController) {
				int currentGold = _gamerService.GetCurrentGamer().Gold;

				// The shown balance is the gold minus the pending total. If the pending total is
				// more than the gold, the label is left as it was rather than showing a negative
				// number.
				if (currentGold >= trainCharacterOperationData.totalCost) {
					// For example, 1000 gold with 350 pending shows 650.
					int newGold = currentGold - (int)trainCharacterOperationData.totalCost;
					gamerSoftCurrencyBalanceController.SetBalance(newGold);
				}
			}
		}

		/// <summary>
		/// Calculates the level up cost based on the character and the starting level.
		/// </summary>
		private long CalculateLevelUpCost(ICharacterProfileStats character, int fromLevel = -1) {
			return _characterService.GetCharacterLevelUpCost(character, fromLevel);
		}

		/// <summary>
		/// Enables the evolvable vfx
		/// </summary>
		private void EnableEvoVFX() {
			buttonEvovableVFXAnimSprites.SetActive(true);
			evovableAnimator.enabled = true;
		}

		/// <summary>
		/// Disables the evolvable vfx
		/// </summary>
		private void DisableEvoVFX() {
			evovableAnimator.enabled = false;
			buttonEvovableVFXAnimSprites.SetActive(false);
		}

		/// <summary>
		/// Sends the train character request to the server.
		/// </summary>
		/// <param name="characterId">The ID of the character to train.</param>
		/// <param name="levels">The number of levels to train.</param>
		private void SendTrainCharacterRequest(long characterId, int levels) {
			if (waitingForResponse) return;
			waitingForResponse = true;

			_characterService.TrainCharacter<CharacterTrainResponse>(characterId, levels, OnTrainCharacterSuccess, OnError);
		}

		/// <summary>
		/// Handles the successful response from the character training request.
		/// </summary>
		/// <param name="characterTrainResponse">The response containing training data.</param>
		private void OnTrainCharacterSuccess(CharacterTrainResponse characterTrainResponse) {
			waitingForResponse = false;

			OnTrainingComplete.Invoke();
		}

		/// <summary>
		/// Handles errors encountered during character training.
		/// </summary>
		/// <param name="error">The error object containing error details.</param>
		private void OnError(IErrors error) {
			waitingForResponse = false;
			if (currentSequence != null) {
				currentSequence.Kill();
				currentSequence = null;
			}
			// RestoreValues runs as the error callback, so the view only rolls back once the error
			// has been processed.
			_errorController.ProcessError(error, RestoreValues, ErrorConstants.ErrorAction.NONE);
		}

		// The values roll back to what was before the player started the training operation
		private void RestoreValues() {
			RefreshCardLevelView(characterProfileStats.Level, characterProfileStats.LevelMax, 0);
			RefreshPriceAndBalanceLabel();
		}

		#region Event Handlers

		/// <summary>
		/// Processes a single character level-up
		/// </summary>
		public void OnTrainCharacterClick() {
			ProcessSingleLevelUp();
		}

		/// <summary>
		/// Uses the TapAndHoldButton's OnHoldStart event to begin a multi-level-up
		/// </summary>
		public void OnTrainCharacterHoldStart() {
			StartMultiLevelUp();
		}

		/// <summary>
		/// Uses the TapAndHoldButton's OnHold event to continue a multi-level-up
		/// </summary>
		public void OnTrainCharacterHold() {
			ProcessMultiLevelUp();
		}

		/// <summary>
		/// Uses the TapAndHoldButton's OnHoldEnd or OnPointerExit events to stop a multi-level-up
		/// </summary>
		public void OnTrainCharacterRelease() {
			FinishMultiLevelUp();
		}
		#endregion

		#region Multiple Levels

		/// <summary>
		/// Attempts to take the first successful step in a multi-level-up
		/// </summary>
		private void StartMultiLevelUp() {
			if (characterProfileStats.IsMaxLevel
				|| trainCharacterOperationData.isLevellingUp
				|| waitingForResponse) {
				return;
			}

			trainCharacterOperationData.Reset();
			trainCharacterOperationData.isLevellingUp = true;
			// The base level comes from Xp rather than Level, so it matches the level the service
			// uses to price each step.
			trainCharacterOperationData.initialLevel = _characterService.GetLevelFromXp(characterProfileStats.Xp);
			long cost = CalculateLevelUpCost(characterProfileStats);

			if (CanAfford(cost)) {
				trainCharacterOperationData.totalCost = cost;
				trainCharacterOperationData.levelCount++;
				// The first step keeps the current partial progress; later steps start from 0.
				AnimateLevelUp(trainCharacterOperationData.CurrentLevel, cardLevelView.CurrentProgress, AudioTrigger.Card_train_multiple);
			} else {
				// Clears isLevellingUp so further hold ticks and the release do nothing.
				trainCharacterOperationData.Reset();
				PopupRequestModel notEnoughFundsPopupModel = _popupRequestService.GetNotEnoughFundsPopUp("StandardPopup");
				_popupService.Push(notEnoughFundsPopupModel, LoadingType.TimeBasedSpinnerOverlay);
			}
		}

		/// <summary>
		/// Process the next step in a multi-level-up. This has no effect unless another step is possible
		/// </summary>
		private void ProcessMultiLevelUp() {
			// Do nothing if we're not training
			if (!trainCharacterOperationData.isLevellingUp || waitingForResponse) {
				return;
			}

			var cost = CalculateLevelUpCost(characterProfileStats, trainCharacterOperationData.CurrentLevel);

			// Rank up if we're still below max, are able to rank up, and can afford it
			if (trainCharacterOperationData.CurrentLevel < characterProfileStats.LevelMax && CanAfford(trainCharacterOperationData.totalCost + cost)) {
				trainCharacterOperationData.totalCost += cost;
				trainCharacterOperationData.levelCount++;
				AnimateLevelUp(trainCharacterOperationData.CurrentLevel, 0.0f, AudioTrigger.Card_train_multiple);
				// If we can't multi-level-up anymore, finalize the leveling
			} else {
				FinishMultiLevelUp();
			}
		}

		/// <summary>
		/// Finalizes the multi-level-up and sends the accumulated levels to the server if they are still affordable.
		/// </summary>
		private void FinishMultiLevelUp() {
			// Exit if we're not currently training, or did not level up at all
			if (!trainCharacterOperationData.isLevellingUp || trainCharacterOperationData.levelCount == 0) {
				return;
			}

			// Completing the tween runs its OnComplete, so the view shows the last level reached
			// before the request is sent.
			CompleteCurrentAnimation();

			// If we can still afford it, send the call to level
			if (_gamerService.CanAffordItem(1, trainCharacterOperationData.totalCost)) {
				SendTrainCharacterRequest(characterProfileStats.Id, trainCharacterOperationData.levelCount);
			}

			trainCharacterOperationData.Reset();
		}

		/// <summary>
		/// Completes the current animation
		/// </summary>
		private void CompleteCurrentAnimation() {
			if (currentSequence != null) {
				currentSequence.Complete();
				currentSequence = null;
			}
		}

		#endregion

		#region Single Level

		/// <summary>
		/// Animates the level up progress of the character.
		/// </summary>
		private void AnimateLevelUp(int toLevel, float initialProgress, AudioTrigger triggerToPlay) {
			// Any previous tween is finished first so its OnComplete still applies its level
			// before the next one starts.
			CompleteCurrentAnimation();

			currentSequence = DOTween.Sequence();
			currentSequence
				.Append(DOTween.To((x) => { cardLevelView.SetProgress(x); }, initialProgress, 1, sequenceDuration));
			currentSequence.OnComplete(() => {
				// Progress is reset to 0 at the new level, and the price label switches to the
				// cost from toLevel onward.
				RefreshCardLevelView(toLevel, characterProfileStats.LevelMax, 0);
				RefreshPriceAndBalanceLabel(toLevel);

				if (triggerToPlay != AudioTrigger.NONE) {
					AudioTriggerExtensions.PlaySfx(triggerToPlay);
				}
				
			});
			currentSequence.Play();
		}


		private float sequenceDuration;

		private Sequence currentSequence;

		/// <summary>
		/// Attempts an immediate 1-level level-up
		/// </summary>
		private void ProcessSingleLevelUp() {
			if (characterProfileStats.IsMaxLevel) {
				AudioTriggerExtensions.PlaySfx(AudioTrigger.Error);
				return;
			}

			if (trainCharacterOperationData.isLevellingUp || waitingForResponse) {
				return;
			}

			long levelUpCost = _characterService.GetCharacterLevelUpCost(characterProfileStats);
			int currentLevel = _characterService.GetLevelFromXp(characterProfileStats.Xp);
			trainCharacterOperationData.Reset();

			if (_gamerService.CanAffordItem(1, levelUpCost)) {
				// The animation is shown at once, before the server replies; RestoreValues rolls
				// it back if the request fails.
				AnimateLevelUp(currentLevel + 1, cardLevelView.CurrentProgress, AudioTrigger.NONE);
				SendTrainCharacterRequest(characterProfileStats.Id, 1);
				AudioTriggerExtensions.PlaySfx(AudioTrigger.Card_train_single);
			} else {
				AudioTriggerExtensions.PlaySfx(AudioTrigger.Error);
			}
		}

		/// <summary>
		/// Refreshes the card level view with the current level, max level, and percentage xp.
		/// </summary>
		private void RefreshCardLevelView(int currentLevel, int maxLevel, float percentageXp) {
			cardLevelView.Init(currentLevel, maxLevel, percentageXp);
		}

		/// <summary>
		/// Checks if the player can afford the specified gold cost.
		/// </summary>
		/// <param name="goldCost">The cost in gold to check against the player's bank.</param>
		/// <returns>True if the player can afford the cost, false otherwise.</returns>
		private bool CanAfford(long goldCost) {
			return _gamerService.CanAffordItem(1, goldCost);
		}
		#endregion

		/// <summary>
		/// State of the training operation in progress.
		/// </summary>
		private struct TrainCharacterData {
			public bool isLevellingUp;

			public int initialLevel;

			public int levelCount;

			public long totalCost;

			/// <summary>
			/// For example, initialLevel 5 with levelCount 3 gives 8.
			/// </summary>
			public int CurrentLevel => initialLevel + levelCount;

			public void Reset() {
				isLevellingUp = false;
				initialLevel = 0;
				levelCount = 0;
				totalCost = 0;
			}
		}
	}
}
