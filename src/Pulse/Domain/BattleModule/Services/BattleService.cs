/*
 * Gives battle code one entry point over IBattleRepository, covering battle setup, rounds, player
 * and opponent selections, hand updates, and server calls such as completing, refreshing or
 * forfeiting a battle. Nearly every member forwards straight to the repository. The service keeps
 * one piece of state of its own: a copy of the player's hand taken just before a mulligan, which
 * GetMulliganDynamicCardIndexes compares with the hand afterward. It also works out which hand
 * slots changed by comparing a team's deck snapshot with its current deck.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule;
using BridaFen.Pulse.Domain.BattleModule.Repositories;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.BattleModule.Services 
{
    public class BattleService : IBattleService 
	{
		private IBattleRepository _battleRepository;
		/// <summary>
		/// Holds the player's hand card ids, copied at the start of DoMulligan. It starts empty, so
		/// before any mulligan every nonzero id in the hand counts as new.
		/// </summary>
		private int[] handBeforeMulligan = new int[0];
        public BattleService(IBattleRepository battleRepository) 
		{
			if(battleRepository == null) 
			{
				throw new ArgumentNullException("battleRepository == null");
			}
			_battleRepository = battleRepository;
        }
        
        #region IBattleService implementation

        public bool HasBattleStarted 
        {
            get 
            {
                // With no current battle state this reads as false instead of throwing.
                IBattleState battleState = GetCurrentBattleState();
                return battleState != null ? battleState.HasBattleStarted : false;
            }
        }

        public bool IsCurrentBattlePvp
        {
            get
            {
                // Uses the same null guard as HasBattleStarted: with no battle state, the battle
                // reads as not PvP.
                IBattleState battleState = GetCurrentBattleState();
                return battleState != null ? battleState.IsPvp : false;
            }
        }
		
		/// <summary>
		/// Returns nothing; the caller learns the outcome only through the two callbacks.
		/// </summary>
		public void StartBattle(Action successCallback, Action<IErrors> onErrorCallback)
		{
			_battleRepository.StartBattle(successCallback, onErrorCallback);
		}
		
		/// <summary>
		/// The members here that read this result check it for null first.
		/// </summary>
		public IBattleState GetCurrentBattleState()
		{
			return _battleRepository.GetCurrentBattleState();
		}

		public IGamerBattleTeam GetInitialTeamWithTeamType(BattleConstants.Team team)
		{
			return _battleRepository.GetInitialTeamByType(team);
		}
		
		public IGamerBattleTeam GetCurrentTeamWithTeamType(BattleConstants.Team team)
		{
			return _battleRepository.GetCurrentTeamWithTeamType(team);
		}
		
		public IGamerStageDeck GetCurrentDeckWithTeamType(BattleConstants.Team team)
		{
			return _battleRepository.GetCurrentDeckWithTeamType(team);
		}
		
		public bool SetupBattleWithType(BattleConstants.BattleType battleType)
		{
			return _battleRepository.SetupBattleWithType(battleType);
		}
		
		public IBaseBattleHandler GetCurrentBattleHandler()
		{
			return _battleRepository.GetCurrentBattleHandler();
		}
		
		public void Register(BattleConstants.BattleType battleType, Func<BaseBattleHandler> creationFunction)
		{
			_battleRepository.Register(battleType, creationFunction);
		}
		
		public void AddNextBattleRound()
		{
			_battleRepository.AddNextBattleRound();
		}
		
		public void AddPlayerSelection(int unitIndex, bool useSkill)
		{
			_battleRepository.AddPlayerSelectionToCurrentRound(unitIndex, useSkill);
		}
		
		public void AddOpponentSelection(int unitIndex, bool useSkill)
		{
			_battleRepository.AddOpponentSelectionToCurrentRound(unitIndex, useSkill);
		}
		
		public int GetPlayerActionIndex()
		{
			return _battleRepository.GetPlayerActionIndex();
		}
		
		public int GetOpponentActionIndex()
		{
			return _battleRepository.GetOpponentActionIndex();
		}
		
		public int GetLastPlayerSelection()
		{
			return _battleRepository.GetLastPlayerSelection();
		}
		
		public int GetLastOpponentSelection()
		{
			return _battleRepository.GetLastOpponentSelection();
		}
		
		public bool GetLastPlayerSkillSelection()
		{
			return _battleRepository.GetLastPlayerSkillSelection();
		}
		
		public bool GetLastOpponentSkillSelection()
		{
			return _battleRepository.GetLastOpponentSkillSelection();
		}
		
		public void SendPlayerSelection(int battleCharacterId, bool skillUsed, int turn, Action successCallback, Action<IErrors> onErrorCallback)
		{
			_battleRepository.SendPlayerSelection(battleCharacterId, skillUsed, turn, successCallback, onErrorCallback);
		}
		
		public void UpdateHand(Action successCallback, Action<IErrors> onErrorCallback)
		{
			_battleRepository.UpdateHand(successCallback, onErrorCallback);
		}
		
		public void DoMulligan(int[] discards, Action successCallback, Action<IErrors> onErrorCallback)
		{
			// The hand must be captured before the repository call so the old hand is available
			// for comparison afterward. Clone gives a separate array, so later changes to the
			// deck's HandCards array do not alter this copy.
			handBeforeMulligan = (int[]) GetCurrentTeamWithTeamType(BattleConstants.Team.Player).Deck.HandCards.Clone();
			_battleRepository.DoMulligan(discards, successCallback, onErrorCallback);
		}

		/// <summary>
		/// The battle ids that the mulligan brought into the player's hand, in hand order.
		/// </summary>
		public List<int> GetMulliganDynamicCardIndexes()
		{
			var newCardIndexes = new List<int>();
			// Walks the current hand in order and keeps the ids that are absent from the copy. For
			// example, a hand of [4, 8, 0, 6] before and [4, 11, 0, 15] after gives [11, 15].
			// Entries equal to 0 are skipped. An id that was already anywhere in the old hand is
			// not counted, even if it moved.
			foreach (int battleCharacterId in GetCurrentTeamWithTeamType(BattleConstants.Team.Player).Deck.HandCards)
			{
				if (battleCharacterId != 0 && Array.IndexOf(handBeforeMulligan, battleCharacterId) < 0)
				{
					newCardIndexes.Add(battleCharacterId);
				}
			}
			return newCardIndexes;
		}
		
		public void SetRoundReady(int turn, Action successCallback, Action<IErrors> onErrorCallback)
		{
			_battleRepository.SetRoundReady(turn, successCallback, onErrorCallback);
		}
	
		public int GetCurrentTurn()
		{
			return _battleRepository.GetCurrentTurn();
		}
		
		public int GetCurrentBattleRoundsCount()
		{
			return _battleRepository.GetCurrentBattleRoundsCount();
		}
		
		public IBattleAction[] GetCurrentRoundActions()
		{
			return _battleRepository.GetCurrentRoundActions();
		}
		
		public bool IsCurrentRoundSuddenDeath()
		{
			return _battleRepository.IsCurrentRoundSuddenDeath();
		}

        public bool IsCurrentRoundPureDominance(BattleConstants.Team teamType)
        {
            return _battleRepository.IsCurrentRoundPureDominance(teamType);
        }

        public bool ArePlayerAndEnemyInSync()
		{
			return _battleRepository.ArePlayerAndEnemyInSync();
		}
		
		public bool IsBattleFinished()
		{
			return _battleRepository.IsBattleFinished();
		}
		
		public bool IsRoundFinished()
		{
			return _battleRepository.IsRoundFinished();
		}
		
		public int GetTeamType(string teamName)
		{
			return _battleRepository.GetTeamType(teamName);
		}
		
		public int GetUnitHandIndexWithTeamTypeAndCharId(BattleConstants.Team team, int battleCharacterId)
		{
			// Looks the card up in the team's current deck, not in the snapshot. Whatever
			// GetCardHandIndexByCharId returns, including for an id not in the hand, is passed
			// back unchanged.
			IGamerStageDeck gamerStageDeck = _battleRepository.GetCurrentDeckWithTeamType(team);
			return gamerStageDeck.GetCardHandIndexByCharId(battleCharacterId);
		}
		
		public bool IsRoundResultAvailable()
		{
			return _battleRepository.IsRoundResultAvailable();
		}
		
		public bool DidBattleEnd()
		{
			return _battleRepository.DidBattleEnd();
		}

        public bool IsLastWave()
        {
            return _battleRepository.IsLastWave();
        }

        public void SyncClientRoundIndex()
        {
            IBattleState currentBattleState = GetCurrentBattleState();
            // Does nothing when there is no current battle state.
            if (currentBattleState != null)
            {
                currentBattleState.SyncClientRoundIndex();
            }
        }

        public Dictionary<int, int> GetCardsReplacements(BattleConstants.Team team)
        {
            // Maps each changed hand slot's old id (from the snapshot) to its new id (from the
            // current deck). For example, a snapshot of [5, 7, 9] and a current hand of [5, 12, 9]
            // give {7: 12}. Identical hands give an empty map.
            Dictionary<int, int> cardsReplacements = new Dictionary<int, int>();
            int[] gamerBattleTeamSnapshotHandCards = _battleRepository.GetCurrentDeckSnapshotWithTeamType(team).HandCards;
            int[] gamerBattleTeamHandCards = _battleRepository.GetCurrentDeckWithTeamType(team).HandCards;
            int gamerBattleTeamHandCardsLength = gamerBattleTeamHandCards.Length;
            // Slots are matched by position, so hands of different lengths cannot be compared and
            // throw instead.
            if (gamerBattleTeamHandCardsLength != gamerBattleTeamSnapshotHandCards.Length)
            {
                throw new System.Exception("gamerBattleTeamSnapshot and gamerBattleTeam have different sizes!");
            }
            for (int i = 0; i < gamerBattleTeamHandCardsLength; i++)
            {
                if (gamerBattleTeamHandCards[i] != gamerBattleTeamSnapshotHandCards[i])
                {
                    // Dictionary.Add throws if one old id was replaced in two slots, for example a
                    // snapshot of [7, 7] against a current hand of [1, 2].
                    cardsReplacements.Add(gamerBattleTeamSnapshotHandCards[i], gamerBattleTeamHandCards[i]);
                }
            }
            return cardsReplacements;
        }

        public void UpdateBattleState(IGamerBattleSessionLong gamerBattleSessionLong)
        {
            _battleRepository.UpdateBattleState(gamerBattleSessionLong);
        }

        public Dictionary<string, IBuffEffectData> GetBuffEffectData(Dictionary<string, IGamerBattleBuffEffect[]> gamerBattleBuffEffects)
        {
            return _battleRepository.GetBuffEffectData(gamerBattleBuffEffects);
        }

        public void CompleteBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            _battleRepository.CompleteBattle(successCallback, onErrorCallback);
        }

        public void RefreshBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            _battleRepository.RefreshBattle(successCallback, onErrorCallback);
        }

        public void RefreshBattleState<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            _battleRepository.RefreshBattleState(successCallback, onErrorCallback);
        }

        public void ForfeitBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            _battleRepository.ForfeitBattle(successCallback, onErrorCallback);
        }

        public void LoadStage<T>(int stageId, int deckId, long difficulty, bool raiding, int stageAltMode, Action<T> successCallback, Action<IErrors> onErrorCallback)
            where T : BaseResponse, new()
        {
            _battleRepository.LoadStage(stageId, deckId, difficulty, raiding, stageAltMode, successCallback, onErrorCallback);
        }

        public void ContinueStage<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            _battleRepository.ContinueStage(successCallback, onErrorCallback);
        }

        #endregion
    }
}
