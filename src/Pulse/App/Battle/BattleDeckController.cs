/*
 * Builds and tracks the pooled battle units for one team's deck. Hand units and leader units are
 * kept in two dictionaries keyed by battle character id, while slot positions come from the
 * attached view or from the current board controller. InitializeDeck runs in a fixed order: hand
 * units first, then the leader, then the pile, and finally a deck power total that is computed in
 * the background. Units are taken from the async pool through GetBattleUnitFromPool and handed
 * back through ReturnBattleUnit, which also resets their stats panel. A toggled flag drives the
 * per-slot stats tray and keeps ShowPile from showing the pile while the tray is open.
 */
using BridaFen.Pulse.App.Controllers.Pile;
using BridaFen.Pulse.Domain.KeyValueModule.Services;

namespace BridaFen.Pulse.App.Battle
{
    using BridaFen.Pulse.App.Common.Services;
    using BridaFen.Pulse.App.Services;
    using BridaFen.Pulse.Domain.BattleModule;
    using BridaFen.Pulse.Domain.BattleModule.Constants;
    using BridaFen.Pulse.Domain.BattleModule.Services;
    using BridaFen.Pulse.Domain.BattleModule.SP.Models;
    using BridaFen.Pulse.Domain.GamerModule.Constants;
    using BridaFen.Pulse.Domain.Models;
    using BridaFen.Pulse.Domain.Services;
    using BridaFen.Pulse.Domain.TutorialModule.Enums;
    using BridaFen.Pulse.Domain.TutorialModule.Services;
    using BridaFen.Pulse.Presentation.Views.BattleModule;
    using DG.Tweening;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using Zenject;

    /// <summary>
    /// Main controller for battle decks.
    /// </summary>
    [RequireComponent(typeof(BattleDeckView))]
    public class BattleDeckController : MonoBehaviour, IBattleDeckController
    {
        /// <summary>
        /// Team this deck belongs to; every unit created here is stamped with it, and it selects
        /// this team's pre-battle, battle and leader slot controllers on the board.
        /// </summary>
        public BattleConstants.Team deckTeam;
        [SerializeField] PileController pileController = null;
        /// <summary>
        /// Stats panels indexed by hand position; only Player-team units whose IndexInHand is below
        /// this array's length update or reset one.
        /// </summary>
        [SerializeField] HandCardStatsController[] statsControllers = null;
        /// <summary>
        /// Async pool that supplies battle unit objects; its ready callback is what sets
        /// battleUnitsPoolReady.
        /// </summary>
        [SerializeField] GameObjectAsyncPool battleUnitsPoolController = null;

        [Inject] IBattleService _battleService;
        [Inject] ICharacterService _characterService;
        [Inject] private IPopupRequestService _popupRequestService;
        [Inject] private ITutorialService _tutorialService;
        [Inject] private ITutorialBattlePhaseDispatchService _tutorialBattlePhaseDispatchService;
        [Inject] private IKeyValueService _keyValueService;

        /// <summary>
        /// Hand units keyed by battle character id; AddNewBattleUnit skips ids already present,
        /// while AddToIndexing overwrites them.
        /// </summary>
        Dictionary<int, IBattleUnit> handBattleUnits = new Dictionary<int, IBattleUnit>();
        /// <summary>
        /// Leader units keyed by battle character id; IsLeaderAvailable and LeaderBattleUnit read
        /// from here.
        /// </summary>
        Dictionary<int, IBattleUnit> leaderBattleUnits = new Dictionary<int, IBattleUnit>();

        BattleDeckView battleDeckView;
        IGamerBattleTeam battleTeam = null;
        bool battleUnitsPoolReady;
        /// <summary>
        /// Assigned through SetCurrentBoardController; every pre-battle, battle and leader slot
        /// method dereferences it, so it has to be set before any of them runs.
        /// </summary>
        BoardController currentBoardController = null;
        /// <summary>
        /// Tray coroutine that is currently running, kept so the next state change can stop it
        /// before starting another.
        /// </summary>
        IEnumerator showHandCardStatsCoroutine = null;
        /// <summary>
        /// Raised with the current showingCardStats value each time a tray state is applied.
        /// </summary>
        public Action<bool> OnShowStatsTray = delegate { };

        /// <summary>
        /// Cached on the first InitializeLeaders call that finds a leader; later calls reuse it
        /// instead of reading the team again.
        /// </summary>
        KeyValuePair<int, IGamerBattleCharacter> leaderCharacter;
        /// <summary>
        /// Whether the stats tray is open; SwitchHandCardStatsState flips it and HideCardStats
        /// clears it.
        /// </summary>
        bool showingCardStats;

        #region Properties

        public BattleConstants.Team DeckTeam
        {
            get
            {
                return deckTeam;
            }
        }

        /// <summary>
        /// Written only when CalculateDeckPower finishes, so it keeps its default or previous value
        /// while that coroutine is still running.
        /// </summary>
        public int DeckPower { get; internal set; }

        public bool IsLeaderAvailable
        {
            get
            {
                return leaderBattleUnits.Count > 0;
            }
        }

        public IBattleUnit LeaderBattleUnit
        {
            get
            {
                // With several leaders this returns whichever entry the dictionary enumerates
                // first.
                return IsLeaderAvailable ? leaderBattleUnits.First().Value : null;
            }
        }

        public int PileCardsCount
        {
            get
            {
                // Read live from the battle service for this team, not from the cached battleTeam.
                return _battleService.GetCurrentTeamWithTeamType(deckTeam).PileBattleCharacters.Count;
            }
        }

        public int[] HandBattleCharacterIDs
        {
            get
            {
                // Also read live from the battle service; ReloadHandUnitWithIndexInHand indexes
                // into this array by hand position.
                return _battleService.GetCurrentTeamWithTeamType(deckTeam).Deck.HandCards;
            }
        }

        public Dictionary<int, IBattleUnit> HandBattleUnits
        {
            get { return handBattleUnits; }
        }

        public Dictionary<int, IBattleUnit> DeadBattleUnits
        {
            get
            {
                // A new dictionary is built on every read, so changing the result does not touch
                // handBattleUnits.
                var deadUnits = handBattleUnits.Where(x => x.Value.IsDead);
                return deadUnits.ToDictionary(x => x.Key, x => x.Value);
            }
        }

        public Dictionary<int, IBattleUnit> LeaderBattleUnits
        {
            get { return leaderBattleUnits; }
        }

        public bool BattleUnitsReady
        {
            get
            {
                return battleUnitsPoolReady;
            }
        }

        public BattleDeckData DeckData
        {
            // A new BattleDeckData is built from battleTeam on every read.
            get { return new BattleDeckData(battleTeam); }
        }

        public long ClassBoostId
        {
            get
            {
                // Falls back to 0 when the team has no stage class boosts.
                return battleTeam.StageClassBoosts != null ? battleTeam.StageClassBoosts.ClassBoostID : 0;
            }
        }

        #endregion

        /// <summary>
        /// Hooks the pool up front: the ready callback flips battleUnitsPoolReady, and every object
        /// later taken from the pool gets Zenject injection.
        /// </summary>
        void Awake()
        {
            if (battleDeckView == null)
            {
                battleDeckView = GetComponent<BattleDeckView>();
            }

            battleUnitsPoolController.SubscribeOnReady(() =>
            {
                battleUnitsPoolReady = true;
            });
            battleUnitsPoolController.SetOnGetAction((go) =>
            {
                go.Inject();
            });
        }

        /// <summary>
        /// Leaders are built after hand units and the pile is sized from the service's pile count;
        /// deck power is started without being awaited, so this coroutine can end before DeckPower
        /// holds its final value.
        /// </summary>
        public IEnumerator InitializeDeck(IGamerBattleTeam team, bool reuseExistingHand = false)
        {
            battleTeam = team;
            yield return StartCoroutine(InitializeHandUnits(reuseExistingHand));
            InitializeLeaders();
            yield return StartCoroutine(InitializePile());
            StartCoroutine(CalculateDeckPower());
            yield break;
        }

        public IEnumerator InitializePile()
        {
            if (pileController != null)
            {
                yield return StartCoroutine(pileController.Initialize(PileCardsCount));
            }
            yield break;
        }

        /// <summary>
        /// Adds each character's TotalStats divided by the configured denominator and rounds the
        /// sum, yielding once per character to spread the work over frames; e.g. totals 1200 and
        /// 800 with a denominator of 100 give 12 + 8 = 20.
        /// </summary>
        private IEnumerator CalculateDeckPower()
        {
            float playerPowerDenom = _keyValueService.GetFloatValue(DeckConstants.KEY_FOR_DECK_POWER_DENOM);
            float powerLevel = 0;
            foreach (var battleCharacter in battleTeam.BattleCharacters.Values)
            {
                powerLevel += battleCharacter.TotalStats / playerPowerDenom;
                yield return new WaitForSeconds(0f);
            }
            DeckPower = Mathf.RoundToInt(powerLevel);
        }

        public void ShowPile()
        {
            // The pile stays hidden while the stats tray is open.
            if (pileController && !showingCardStats)
            {
                pileController.ShowPile();
            }
        }

        public void SetPileSizeEnabled(bool pileSizeEnabled)
        {
            if (pileController)
            {
                pileController.SetPileSizeEnabled(pileSizeEnabled);
            }
        }

        public void HidePile()
        {
            if (pileController)
            {
                pileController.HidePile();
            }
        }

        public void ClearHandUnitsBuffs()
        {
            foreach (IBattleUnit unit in handBattleUnits.Values)
            {
                unit.ClearBuffs();
            }
        }

        public void SetCurrentBoardController(BoardController boardController)
        {
            currentBoardController = boardController;
        }

        public ICharacter GetCharacterById(long id)
        {
            return _characterService.GetCharacterById(id);
        }

        /// <summary>
        /// Replaces a battle unit (mulligan) with a new one.
        /// </summary>
        public void ReplaceHandCard(int battleCharacterId, int index, IGamerBattleCharacter battleCharacter, bool isBattleFinished)
        {
            // Walks the hand in dictionary enumeration order and counts entries until it reaches
            // index; an index past the end changes nothing.
            int counter = 0;
            foreach (var unit in handBattleUnits)
            {
                if (counter == index)
                {
                    //If we are replacing completely a new unit we need to reuse the pos in the dictionary
                    if (unit.Value.GetBattleCharacter().CharId != battleCharacter.CharId)
                    {
                        // The same pooled object is kept: it is removed under its old key, given
                        // the new character, and re-added under whatever BattleCharacterId it
                        // reports afterwards.
                        IBattleUnit battleUnit = unit.Value;
                        RemoveBattleUnit(unit.Key, handBattleUnits);

                        battleUnit.ReplaceBattleUnitCharacter(battleCharacterId, battleCharacter, !isBattleFinished);

                        AddNewBattleUnit(battleUnit, handBattleUnits);
                    }

                    // Returning right after the change stops the foreach from advancing over a
                    // dictionary that was just modified, which would throw; a unit whose character
                    // already matches is left as it is.
                    return;
                }

                counter++;
            }
        }

        /// <summary>
        /// A known id is updated in place; an unknown id gets a new pooled unit placed in the next
        /// free hand slot and moved there with the mulligan animation.
        /// </summary>
        public void UpdateHandCard(int battleCharacterId, IGamerBattleCharacter battleCharacter, bool isBattleFinished)
        {
            if (handBattleUnits.ContainsKey(battleCharacterId))
            {
                handBattleUnits[battleCharacterId].UpdateBattleUnitWithCharacter(battleCharacterId, battleCharacter, !isBattleFinished, false);
            }
            else
            {
                IBattleUnit battleUnit = CreateBattleUnitInternal(battleCharacterId, battleCharacter, -1);
                SlotData slot = battleDeckView.UseNextHandAvalaibleSlot(battleUnit.BattleCharacterId);
                battleUnit.IndexInHand = slot.Index;
                battleUnit.Team = this.deckTeam;

                AddNewBattleUnit(battleUnit, handBattleUnits);

                battleUnit.MoveUnit(battleUnit.Unit.transform, slot.SlotTransform, AnimationTimes.BattleAnimationTimes.Instance.MulliganBegin_UnitInToMulliganHand_AnimationDuration, Ease.Linear, null);
            }
        }

        public IBattleUnit GetBattleUnitWithIndexInBoard(int indexInBoard)
        {
            // Returns null when no hand unit holds that board index, and the first match when
            // several do.
            var retVal = handBattleUnits.Values.Where(x => x.IndexInBoard == indexInBoard).FirstOrDefault();
            return retVal;
        }

        public IBattleUnit GetBattleUnitWithBattleCharacterId(int battleCharacterId)
        {
            return handBattleUnits.ContainsKey(battleCharacterId) ? handBattleUnits[battleCharacterId] : null;
        }

        public void DrawCardFromPile(Action cb = null)
        {
            // Without a pile controller the draw is skipped and cb is never called.
            if (pileController == null)
            {
                return;
            }

            pileController.DrawCard(cb);
        }

        public void AddCardsToPile(int cardsCount, Action cb = null)
        {
            // Same rule as drawing: no pile controller means no cards are added and cb is not
            // called.
            if (pileController == null)
            {
                return;
            }

            pileController.AddCards(cardsCount, cb);
        }

        public IEnumerator AddCardsToPileSequence(int cardsCount, Action cb = null)
        {
            // Ends at once without a pile controller, so callers that yield on this continue
            // immediately.
            if (pileController == null)
            {
                yield break;
            }

            yield return StartCoroutine(pileController.AddCardsSequence(cardsCount, cb));
        }

        /// <summary>
        /// Returns the list of dead units in the deck.
        /// </summary>
        /// <returns>list of dead units.</returns>
        public List<int> GetHandDeadBattleUnits()
        {
            var retList = new List<int>();

            foreach (var battle in handBattleUnits.Values)
            {
                if (battle.IsDead)
                    retList.Add(battle.BattleCharacterId);
            }

            return retList;
        }

        void AddNewHandBattleUnit(IBattleUnit unit)
        {
            AddNewBattleUnit(unit, handBattleUnits);
        }

        public IBattleUnit AddNewHandUnitWithBattleCharacterId(int newBattleCharacterId)
        {
            // The hand index comes from the battle service, while the character comes from the
            // cached team's hand.
            int handIndex = _battleService.GetUnitHandIndexWithTeamTypeAndCharId(deckTeam, newBattleCharacterId);
            IGamerBattleCharacter battleCharacter = battleTeam.HandBattleCharacters[newBattleCharacterId];

            IBattleUnit battleUnit = CreateBattleUnitInternal(newBattleCharacterId, battleCharacter, handIndex);

            AddNewHandBattleUnit(battleUnit);

            return battleUnit;
        }

        /// <summary>
        /// Builds a fresh unit for the character at that hand position, refreshes its stats panel
        /// with its current buffs, adds it to the hand and then draws a card from the pile.
        /// </summary>
        public IBattleUnit ReloadHandUnitWithIndexInHand(int indexInHandToReuse)
        {
            var idInHandToReuse = HandBattleCharacterIDs[indexInHandToReuse];
            IBattleUnit reusedBattleUnit = CreateBattleUnit(idInHandToReuse, indexInHandToReuse);
            reusedBattleUnit.UpdateOnUnitDiscardedAction(null);

            var character = reusedBattleUnit.GetBattleCharacter();
            var buffEffectData = _battleService.GetBuffEffectData(character.GamerBattleBuffEffects);
            UpdateHandStats(reusedBattleUnit, buffEffectData);

            AddNewHandBattleUnit(reusedBattleUnit);
            DrawCardFromPile();

            return reusedBattleUnit;
        }

        /// <summary>
        /// Deals a character into the hand index a discarded unit leaves.
        /// </summary>
        public IBattleUnit AddNewBattleUnitInHandSlotByIndex(IBattleCharacter battleCharacter, int indexInHand)
        {
            // FirstOrDefault on a dictionary yields a default pair with a null Value when no unit
            // holds that index, which is why Value is tested rather than the pair.
            var discardedUnit = handBattleUnits.FirstOrDefault(x => x.Value.IndexInHand == indexInHand);
            if (discardedUnit.Value != null)
            {
                RemoveBattleUnit(discardedUnit.Key, handBattleUnits);
            }

            // The character's CardIndex becomes both the dictionary key and the battle character
            // id of the new unit.
            IBattleUnit battleUnit = CreateBattleUnitInternal(battleCharacter.CardIndex, battleCharacter.GamerBattleCharacter, indexInHand);
            UseHandSlotByPosition(indexInHand, battleUnit.BattleCharacterId);
            AddNewHandBattleUnit(battleUnit);

            return battleUnit;
        }

        public void AddToIndexing(int indexInDeck, IBattleUnit battleUnit)
        {
            // Unlike AddNewBattleUnit, this overwrites any unit already stored under the key.
            handBattleUnits[indexInDeck] = battleUnit;
        }

        public void RemoveUnitFromHand(int battleId)
        {
            // Only drops the dictionary entry; the unit goes back to neither the pool nor a free
            // slot.
            handBattleUnits.Remove(battleId);
        }

        public void ReturnMulliganSlot(int battleId)
        {
            battleDeckView.ReturnMulliganSlot(battleId);
        }

        public void ReturnHandSlot(int battleId)
        {
            battleDeckView.ReturnHandSlot(battleId);
        }

        public void ReturnAllMulliganSlots()
        {
            battleDeckView.ReturnAllMulliganSlots();
        }

        public void ReturnAllHandSlots()
        {
            battleDeckView.ReturnAllHandSlots();
        }

        public void ReturnAllPreBattleSlots()
        {
            currentBoardController.GetPreBattleSlotControllerWithTeam(deckTeam).ReturnAllSlots();
        }

        public void ReturnAllBattleSlots()
        {
            currentBoardController.GetBattleSlotControllerWithTeam(deckTeam).ReturnAllSlots();
        }

        public void ReturnAllLeaderSlots()
        {
            currentBoardController.GetLeaderSlotControllerWithTeam(deckTeam).ReturnAllSlots();
        }

        /// <summary>
        /// Frees the mulligan, hand, battle and leader slots and forgets all units without
        /// returning them to the pool; PrepareDeckForReloading returns them first.
        /// </summary>
        public void ClearDeck()
        {
            ReturnAllMulliganSlots();
            ReturnAllHandSlots();
            ReturnAllBattleSlots();
            ReturnAllLeaderSlots();

            handBattleUnits.Clear();
            leaderBattleUnits.Clear();
        }

        /// <summary>
        /// Sets CardDetailsEnabled on every leader unit and every hand unit to the value passed in.
        /// </summary>
        public void EnableCardDetails(bool locked)
        {
            foreach (IBattleUnit leader in LeaderBattleUnits.Values)
            {
                IBattleUnit unit = leader;
                unit.CardDetailsEnabled = locked;
            }

            foreach (IBattleUnit cardInHandUnit in HandBattleUnits.Values)
            {
                IBattleUnit unit = cardInHandUnit;
                unit.CardDetailsEnabled = locked;
            }
        }

        public Transform GetGraveyard()
        {
            return battleDeckView.Graveyard;
        }

        public Transform GetOutPosition()
        {
            return battleDeckView.OutPosition;
        }

        public Transform GetShowCardPosition()
        {
            return battleDeckView.ShowCardPosition;
        }

        public Transform GetLeaderShowCardPosition()
        {
            return battleDeckView.LeaderShowPosition;
        }

        public Transform GetLeaderInitialPosition()
        {
            return battleDeckView.LeaderInitialPosition;
        }

        public Transform GetMulliganDiscardedSlot()
        {
            return battleDeckView.MulliganDiscardedSlot;
        }

        public SlotData GetMulliganSlotPosition(int slotPosition)
        {
            return battleDeckView.GetMulliganSlotPosition(slotPosition);
        }

        public SlotData UseMulliganSlotByPosition(int slotPosition, int battleCharacterId)
        {
            return battleDeckView.UseMulliganSlotPosition(slotPosition, battleCharacterId);
        }

        public SlotData GetHandSlotPosition(int slotPosition)
        {
            return battleDeckView.GetHandSlotPosition(slotPosition);
        }

        public SlotData GetSkillSlotPosition(int slotPosition)
        {
            return battleDeckView.GetSkillSlotPosition(slotPosition);
        }

        public void ResetAllSlotsVisibility()
        {
            battleDeckView.ResetAllSlotsVisibility();
        }

        public bool HasVisibleLeaderSlot()
        {
            // True when this team's leader slot controller is active in the hierarchy.
            return currentBoardController.GetLeaderSlotControllerWithTeam(deckTeam).gameObject.activeInHierarchy;
        }

        public SlotData GetLeaderSlotPosition(int slotPosition)
        {
            var slotData = currentBoardController.GetLeaderSlotControllerWithTeam(deckTeam).GetSlotByIndex(slotPosition);
            return slotData;
        }

        /// <summary>
        /// The id defaults to 0 when a caller only reserves the position.
        /// </summary>
        public SlotData UseHandSlotByPosition(int slotPosition, int battleCharacterId = 0)
        {
            var slotData = battleDeckView.UseHandSlotByPosition(slotPosition, battleCharacterId);

            return slotData;
        }

        public SlotData UseNextPreBattleAvalailableSlot(int battleCharacterId)
        {
            var slotData = currentBoardController.GetPreBattleSlotControllerWithTeam(deckTeam).UseNextAvailableSlot(battleCharacterId);
            return slotData;
        }

        public SlotData UseNextBattleAvalailableSlot(int battleCharacterId)
        {
            var slotData = currentBoardController.GetBattleSlotControllerWithTeam(deckTeam).UseNextAvailableSlot(battleCharacterId);
            return slotData;
        }

        public SlotData UseNextAvalaibleLeaderSlot(int battleCharacterId)
        {
            var slotData = currentBoardController.GetLeaderSlotControllerWithTeam(deckTeam).UseNextAvailableSlot(battleCharacterId);
            return slotData;
        }

        public IEnumerator InitializeHandUnits(bool reuseExistingHand)
        {
            // With reuseExistingHand and a non-empty hand the current units are kept; otherwise
            // one unit is created per hand character, one per frame.
            if (reuseExistingHand && handBattleUnits != null && handBattleUnits.Count > 0)
            {
                yield break;
            }

            ClearAllBattleUnits();

            foreach (int battleCharacterId in battleTeam.HandBattleCharacters.Keys)
            {
                AddNewHandUnitWithBattleCharacterId(battleCharacterId);
                yield return null;
            }
        }

        private void ClearAllBattleUnits()
        {
            handBattleUnits.Clear();

            foreach (var handBattleUnit in handBattleUnits.Values)
            {
                ReturnBattleUnit(handBattleUnit);
            }
        }

        public void InitializeLeaders()
        {
            if (leaderCharacter.Value == null)
            {
                leaderCharacter = battleTeam.LeaderBattleCharacter;
            }

            // A team without a leader leaves leaderBattleUnits empty, so IsLeaderAvailable stays
            // false.
            if (leaderCharacter.Value != null)
            {
                // Leaders use hand index -1, which keeps them out of the hand stats panels.
                IBattleUnit battleUnit = CreateBattleUnitInternal(leaderCharacter.Key, leaderCharacter.Value, -1);

                AddNewBattleUnit(battleUnit, leaderBattleUnits);
            }
        }

        /// <summary>
        /// Called for new units.
        /// </summary>
        void AddNewBattleUnit(IBattleUnit battleUnit, Dictionary<int, IBattleUnit> unitsCollection)
        {
            // Keyed by the unit's own BattleCharacterId; a second unit with the same id is not
            // added and is not returned to the pool either.
            int battleCharacterId = battleUnit.BattleCharacterId;

            if (!unitsCollection.ContainsKey(battleCharacterId))
            {
                unitsCollection.Add(battleCharacterId, battleUnit);
            }
        }

        void RemoveBattleUnit(int battleId, Dictionary<int, IBattleUnit> unitsCollection)
        {
            if (unitsCollection.ContainsKey(battleId))
            {
                unitsCollection.Remove(battleId);
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the id is not one of the team's battle characters.
        /// </summary>
        public IBattleUnit CreateBattleUnit(int battleCharacterId, int indexInHand)
        {
            if (!battleTeam.BattleCharacters.ContainsKey(battleCharacterId))
            {
                return null;
            }

            IGamerBattleCharacter battleCharacter = battleTeam.BattleCharacters[battleCharacterId];
            var battleUnit = CreateBattleUnitInternal(battleCharacterId, battleCharacter, indexInHand);

            return battleUnit;
        }

        /// <summary>
        /// Unlike CreateBattleUnit, this indexes BattleCharacters directly and creates the unit
        /// outside any hand slot (index -1).
        /// </summary>
        public IBattleUnit CreateBattleUnitFromHandOrder(int charId)
        {
            IGamerBattleCharacter battleCharacter = battleTeam.BattleCharacters[charId];
            IBattleUnit battleUnit = CreateBattleUnitInternal(charId, battleCharacter, -1);
            return battleUnit;
        }

        /// <summary>
        /// Takes an existing leader unit out of leaderBattleUnits and gives it a hand index;
        /// returns null when no leader has that id.
        /// </summary>
        IBattleUnit UseLeaderBattleUnit(int battleCharacterId, IGamerBattleCharacter battleCharacter, int indexInHand)
        {
            IBattleUnit battleUnit = null;

            if (leaderBattleUnits.ContainsKey(battleCharacterId))
            {
                battleUnit = leaderBattleUnits[battleCharacterId];
                battleUnit.IndexInHand = indexInHand;

                leaderBattleUnits.Remove(battleCharacterId);
            }

            return battleUnit;
        }

        /// <summary>
        /// The common creation path: a pooled unit, already initialized and subscribed to buff
        /// updates, is filled with the character, stamped with this deck's team, and cleared of
        /// highlight and affinity effects.
        /// </summary>
        IBattleUnit CreateBattleUnitInternal(int battleCharacterId, IGamerBattleCharacter battleCharacter, int indexInHand)
        {
            IBattleUnit battleUnit = GetBattleUnitFromPool();
            battleUnit.IndexInHand = indexInHand;
            battleUnit.UpdateBattleUnitWithCharacter(battleCharacterId, battleCharacter, true, false);
            battleUnit.Team = deckTeam;
            battleUnit.HighlightUnit(false);
            battleUnit.ClearAffinityAdvantageEffect();

            return battleUnit;
        }

        #region StatsHand

        /// <summary>
        /// Also subscribed as each unit's buff callback; e.g. IndexInHand 2 with three panels
        /// updates statsControllers[2], while -1, 3 or an opponent unit changes nothing.
        /// </summary>
        public void UpdateHandStats(IBattleUnit battleUnit, Dictionary<string, IBuffEffectData> buffEffectData)
        {
            if (battleUnit.IndexInHand == -1)
                return;

            if (battleUnit.Team == Domain.BattleModule.Constants.BattleConstants.Team.Player)
            {
                int i = battleUnit.IndexInHand;
                if (i >= statsControllers.Length)
                    return;

                statsControllers[i].UpdateStats(battleUnit, buffEffectData);
            }
        }

        public void RefreshHandStats()
        {
            foreach (IBattleUnit unit in handBattleUnits.Values)
            {
                unit.RefreshHandStats();
            }
        }

        /// <summary>
        /// Uses the same guards as UpdateHandStats, so leaders and opponent units never touch a
        /// panel.
        /// </summary>
        public void ResetHandStats(IBattleUnit battleUnit)
        {
            if (battleUnit.IndexInHand == -1)
                return;

            if (battleUnit.Team == Domain.BattleModule.Constants.BattleConstants.Team.Player)
            {
                int i = battleUnit.IndexInHand;
                if (i >= statsControllers.Length)
                    return;

                statsControllers[i].ResetStats();
            }
        }

        public void OnTrayClick()
        {
            // While a tutorial runs, the tray only toggles during the PLAYER_DECISION phase.
            if (_tutorialService.IsRunningTutorial && !_tutorialBattlePhaseDispatchService.IsInPhase(TutorialBattlePhase.PLAYER_DECISION))
            {
                return;
            }

            SwitchHandCardStatsState();
        }

        public void SetTrayButtonState(bool state)
        {
            battleDeckView.ShowTrayButton(state);
        }

        /// <summary>
        /// Hides the tray button and forces the tray closed whatever its previous state.
        /// </summary>
        public void HideCardStats()
        {
            battleDeckView.ShowTrayButton(false);
            showingCardStats = false;
            SetHandCardStatsState(showingCardStats);
        }

        /// <summary>
        /// Any tracked tray coroutine is stopped before a new one starts, so only the latest
        /// request's coroutine is kept in showHandCardStatsCoroutine.
        /// </summary>
        public void SetHandCardStatsState(bool state)
        {
            OnShowStatsTray(showingCardStats);
            if (showHandCardStatsCoroutine != null)
            {
                StopCoroutine(showHandCardStatsCoroutine);
                showHandCardStatsCoroutine = null;
            }

            showHandCardStatsCoroutine = ShowCardStats(state);
            StartCoroutine(showHandCardStatsCoroutine);
        }

        public void SwitchHandCardStatsState()
        {
            showingCardStats = !showingCardStats;
            SetHandCardStatsState(showingCardStats);
        }

        IEnumerator ShowCardStats(bool show)
        {
            // The view's tray animation is started without waiting, and every stats panel switches
            // in the same frame.
            StartCoroutine(battleDeckView.ShowHandStats(show));

            int statsControllersCount = statsControllers.Length;
            for (int i = 0; i < statsControllersCount; i++)
            {
                statsControllers[i].Show(show);
            }
            yield break;
        }

        #endregion

        /// <summary>
        /// Each hand and leader unit goes back to the pool before ClearDeck empties the
        /// dictionaries that hold their only references here.
        /// </summary>
        public void PrepareDeckForReloading()
        {
            foreach (var handBattleUnit in handBattleUnits.Values)
            {
                ReturnBattleUnit(handBattleUnit);
            }

            foreach (var leaderBattle in leaderBattleUnits.Values)
            {
                ReturnBattleUnit(leaderBattle);
            }

            ClearDeck();
        }

        /// <summary>
        /// Resets the unit's stats panel, clears its data, then hands its object back to the pool.
        /// </summary>
        public void ReturnBattleUnit(IBattleUnit battleUnit)
        {
            ResetHandStats(battleUnit);
            battleUnit.ClearData();
            battleUnitsPoolController.ReturnObject(battleUnit.Unit);
        }

        IBattleUnit GetBattleUnitFromPool()
        {
            var poolableBattleUnit = battleUnitsPoolController.GetObject();
            var battleUnit = poolableBattleUnit.GetComponent<IBattleUnit>();
            // Initialize(this) ties the unit to this deck, and subscribing UpdateHandStats lets
            // buff changes refresh the unit's stats panel.
            battleUnit.Initialize(this);
            battleUnit.GetTransform().gameObject.SetActive(true);
            battleUnit.SubscribeToUpdateBuffs(UpdateHandStats);

            return battleUnit;
        }
    }
}
