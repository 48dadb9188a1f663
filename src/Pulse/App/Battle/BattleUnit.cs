using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using DG.Tweening;
using UnityEngine;
using Zenject;
using BattleConstants = BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants;

namespace BridaFen.Pulse.App.Battle
{
    public class BattleUnit : MonoBehaviour, IBattleUnit
    {
        public event Action<IBattleUnit> OnMoveToBoard = delegate { };
        public event Action<IBattleUnit> OnMoveToHand = delegate { };
        public event Action<IBattleUnit> OnMoveToMulligan = delegate { };
        public event Action<IBattleUnit> OnAfterUnitDead = delegate { };

        private event Action<UnityEngine.UI.SwipeEventData, IBattleUnit> OnUnitSwipedForState = delegate { };
        private event Action<IBattleUnit> OnUnitSelectedForBattle = delegate { };
        private event Action<IBattleUnit> OnUnitSelectedForDetail = delegate { };
        private event Action<IBattleUnit> OnUnitDiscarded = delegate { };
        public event Action<IBattleUnit, System.Action> OnUnitDead = delegate(IBattleUnit battleUnit, Action doneCb) { doneCb(); };
        public event Action<IBattleUnit> OnUnitCaptured = delegate { };
        private event Action<IBattleUnit, Dictionary<string, IBuffEffectData>> OnUnitBuffsUpdated = delegate { };

        #region Injected dependencies

        [Inject]
        private ICharacterService _characterService;

        [Inject]
        private ILocalizationService _localizationService;

        [Inject]
        private IBattleBuffService _battleBuffService;

        #endregion

        #region Fields

        [SerializeField]
        private BattleConstants.Team team;

        [SerializeField]
        private BattleCardController battleCardController = null;

        [SerializeField]
        private BattleUnitAnimationController battleUnitAnimationController = null;

        [SerializeField]
        private BattleUnitView battleUnitView = null;

        [SerializeField]
        private CardInteractionController cardInteractionController = null;

        [SerializeField]
        private BattleSkillController battleSkillController = null;

        [SerializeField]
        private BattleUnitBuffsController buffsController = null;

        [SerializeField]
        private GameObject[] cardInfoObjects = null;

        [SerializeField]
        private Transform VFXTransform = null;

        /// <summary>
        /// This starts at -1 until the first assignment. After that the setter never lets it go
        /// below 0.
        /// </summary>
        private int localHp = -1;

        private IBattleDeckController deckController;

        private IGamerBattleCharacter battleCharacter;

        private ICharacter characterModel;

        private BattleConstants.BattleUnitModeStates currentModeState =
            BattleConstants.BattleUnitModeStates.Default;

        private Transform _transform;
        private GameObject unit;
        private bool isHidden;

        #endregion Fields

        #region Properties

        /// <summary>
        /// HP is clamped at 0 from below, so setting -1, as ClearData does, stores 0.
        /// </summary>
        public int LocalHP
        {
            get { return localHp; }
            set
            {
                if (value > 0)
                {
                    localHp = value;
                }
                else
                {
                    localHp = 0;
                }
            }
        }

        /// <summary>
        /// An IndexInBoard of -1 means the unit is not on the board. Awake, SwitchViewToDefault and
        /// SwitchViewToHand all reset it to -1.
        /// </summary>
        public bool IsInBoard { get { return IndexInBoard != -1; } }
        public int IndexInBoard { get; set; }

        public Dictionary<string, IBuffEffectData> CurrentBuffs { get; set; }

        public GameObject Unit { get { return unit; } }

        private void Awake()
        {
            _transform = transform;
            IndexInBoard = -1;

            unit = gameObject;
        }

        public void Initialize(IBattleDeckController deckController)
        {
            this.deckController = deckController;
            team = deckController.DeckTeam;
            CardDetailsEnabled = true;
            IsFlipped = false;
            WasReplaced = false;
            isHidden = false;

            if (battleSkillController != null)
            {
                battleSkillController.Initialize(this, deckController.DeckTeam);
            }

            // Initialize resets the buff and death subscriber lists, so handlers from earlier use
            // of this unit are dropped. OnUnitDead gets its default back, which completes at once.
            OnUnitBuffsUpdated = delegate { };
            OnUnitDead = delegate(IBattleUnit battleUnit, Action doneCb) { doneCb(); };
        }

        #endregion Methods

        #region IBattleUnit implementation

        public void SubscribeToUnitAttack(Action action)
        {
            if (battleUnitAnimationController)
            {
                battleUnitAnimationController.SubscribeToUnitAttack(action);
            }
        }

        public void UnsubscribeFromUnitAttack(Action action)
        {
            if (battleUnitAnimationController)
            {
                battleUnitAnimationController.UnsubscribeFromUnitAttack(action);
            }
        }

        public void SubscribeToUnitDead(Action<IBattleUnit, Action> action)
        {
            OnUnitDead += action;
        }

        public void UnsubscribeFromUnitDead(Action<IBattleUnit, Action> action)
        {
            OnUnitDead -= action;
        }

        public void SubscribeToUpdateBuffs(Action<IBattleUnit, Dictionary<string, IBuffEffectData>> action)
        {
            OnUnitBuffsUpdated += action;
        }

        public void UnsubscribeFromUpdateBuffs(Action<IBattleUnit,
            Dictionary<string, IBuffEffectData>> action)
        {
            OnUnitBuffsUpdated -= action;
        }

        public void ClearBuffs()
        {
            if (buffsController)
            {
                buffsController.ClearBuffs();
            }

            // Subscribers get null rather than an empty dictionary when buffs are cleared.
            OnUnitBuffsUpdated(this, null);

            // CurrentBuffs may be null before any buffs arrive. When it is null, null is passed on
            // to the card controller.
            if (CurrentBuffs != null)
            {
                CurrentBuffs.Clear();
            }

            CallControllerUpdateBuffsAndCheckUnitMode(CurrentBuffs);
        }

        private void CallControllerUpdateBuffsAndCheckUnitMode(Dictionary<string, IBuffEffectData> buffsData)
        {
            battleCardController.UpdateBuffs(buffsData);

            UpdateCurrentModeState();
        }

        /// <summary>
        /// Blitz is sticky here and is never replaced by a buff-driven recalculation. Otherwise the
        /// mode becomes Initiative or Default depending on the quick buff.
        /// </summary>
        private void UpdateCurrentModeState()
        {
            if (currentModeState == BattleConstants.BattleUnitModeStates.Blitz)
            {
                return;
            }

            BattleConstants.BattleUnitModeStates desiredState =
                BattleConstants.BattleUnitModeStates.Default;

            if (IsInitiativeBuffActive(CurrentBuffs))
            {
                desiredState = BattleConstants.BattleUnitModeStates.Initiative;
            }

            SetBattleUnitModeState(desiredState);
        }

        /// <summary>
        /// Removes the buff complete.
        /// </summary>
        /// <param name="buffKey">Buff key.</param>
        public void RemoveBuffComplete(string buffKey)
        {
            // CurrentBuffs must not be null here, or ContainsKey throws. Both the positive and
            // negative views are disabled because the whole entry is removed.
            if (CurrentBuffs.ContainsKey(buffKey))
            {
                CurrentBuffs.Remove(buffKey);

                OnUnitBuffsUpdated(this, CurrentBuffs);

                buffsController.DisableBuffView(buffKey, false);

                buffsController.DisableBuffView(buffKey, true);
            }
        }

        /// <summary>
        /// Removes the buff with explicit negative flag.
        /// </summary>
        /// <param name="buffKey">Buff key.</param>
        /// <param name="isExplicitNegative">If set to <c>true</c> is explicit negative.</param>
        public void RemoveBuffWithExplicitNegativeFlag(string buffKey, bool isExplicitNegative)
        {
            IBuffEffectData buffEffectData = null;
            bool foundValue = CurrentBuffs.TryGetValue(buffKey, out buffEffectData);

            if (foundValue)
            {
                // Only one side, positive or negative, is removed. The entry is dropped only once
                // neither side is still active.
                buffEffectData.RemoveData(isExplicitNegative);

                if (!buffEffectData.IsPositiveActive &&
                    !buffEffectData.IsNegativeActive)
                {
                    CurrentBuffs.Remove(buffKey);
                }

                OnUnitBuffsUpdated(this, CurrentBuffs);

                buffsController.DisableBuffView(buffKey, isExplicitNegative);
            }
        }

        /// <summary>
        /// Updates the buffs.
        /// </summary>
        /// <param name="gamerBattleBuffs">Gamer battle buffs.</param>
        /// <param name="clearPreviousBuffs">If set to <c>true</c> clear previous buffs.</param>
        public void UpdateBuffs(Dictionary<string, IGamerBattleBuffEffect[]> gamerBattleBuffs,
            bool clearPreviousBuffs = false)
        {
            // ClearBuffs runs before the new buffs are merged. Without it, the merge would combine
            // the new buffs with the previous character's buffs.
            if (clearPreviousBuffs)
            {
                //Necessary to keep buffs of a switched character
                //from staying active. 
                ClearBuffs();
            }

            // Null or empty input leaves the buffs as they are. After a clear, this means the unit
            // ends up with no buffs.
            if (buffsController &&
                gamerBattleBuffs != null &&
                gamerBattleBuffs.Count > 0)
            {
                Dictionary<string, IBuffEffectData> localBuffsModels =
                    buffsController.GetBuffEffectData(gamerBattleBuffs);

                // The new models are merged into the existing set, but the buff view is updated
                // only with the new models.
                CurrentBuffs = buffsController.MergeBuffEffectDataDictionaries(
                    CurrentBuffs, localBuffsModels);

                OnUnitBuffsUpdated(this, CurrentBuffs);

                buffsController.UpdateBuffs(localBuffsModels);

                CallControllerUpdateBuffsAndCheckUnitMode(CurrentBuffs);
            }
        }

        /// <summary>
        /// Initiative counts only when the quick buff has an active positive part with a positive
        /// total value. A null dictionary means no initiative.
        /// </summary>
        private bool IsInitiativeBuffActive(Dictionary<string, IBuffEffectData> buffsToInspect)
        {
            if (buffsToInspect == null)
            {
                return false;
            }

            IBuffEffectData buffModeData = null;

            string str =_battleBuffService.GetStringForBuffEffectType(
                BattleConstants.BuffEffectType.quick);

            if (buffsToInspect.TryGetValue(str, out buffModeData))
            {
                return buffModeData.IsPositiveActive &&
                    buffModeData.IsPositiveTotalValue;
            }

            return false;
        }

        /// <summary>
        /// This pushes the current character and buffs to the card again. It can only raise the
        /// mode to Initiative and never lowers it.
        /// </summary>
        public void RefreshHandStats()
        {
            OnUnitBuffsUpdated(this, CurrentBuffs);
            battleCardController.CharacterModel = battleCharacter;
            battleCardController.UpdateBuffs(CurrentBuffs);

            if (IsInitiativeBuffActive(CurrentBuffs))
            {
                SetBattleUnitModeState(BattleConstants.BattleUnitModeStates.Initiative);
            }
        }

        /// <summary>
        /// Replaces the battle unit character.
        /// </summary>
        /// <param name="battleCharacterId">Battle character identifier.</param>
        /// <param name="battleCharacter">Battle character.</param>
        /// <param name="updateSkill">If set to <c>true</c> update skill.</param>
        public void ReplaceBattleUnitCharacter(int battleCharacterId, IGamerBattleCharacter battleCharacter,
            bool updateSkill = true)
        {
            // The last argument, isLeader, is false here and is not used in this method's body.
            UpdateBattleUnitWithCharacter(battleCharacterId, battleCharacter, updateSkill, false);
            WasReplaced = true;
        }

        /// <summary>
        /// Updates the gamer battle character.
        /// </summary>
        /// <param name="battleCharacter">Battle character.</param>
        public void UpdateGamerBattleCharacter(IGamerBattleCharacter battleCharacter)
        {
            this.battleCharacter = battleCharacter;
        }

        /// <summary>
        /// Updates the battle unit with character.
        /// </summary>
        /// <param name="battleCharacterId">Battle character identifier.</param>
        /// <param name="battleCharacter">Battle character.</param>
        /// <param name="updateSkill">If set to <c>true</c> update skill.</param>
        public void UpdateBattleUnitWithCharacter(int battleCharacterId, IGamerBattleCharacter battleCharacter,
            bool updateSkill = true, bool isLeader = false)
        {
            // A null character hides the unit and skips the rest of the update.
            BattleCharacterId = battleCharacterId;
            this.battleCharacter = battleCharacter;

            characterModel = this.battleCharacter != null ? deckController.GetCharacterById(this.battleCharacter.CharId) : null;

            gameObject.SetActive(this.battleCharacter != null);

            if (this.battleCharacter == null)
            {
                return;
            }

            // Any armed skill is cleared whenever the character changes.
            SkillArmed = false;

            LocalHP = battleCharacter.Hp;
            // A flipped card, shown back-up in the mulligan, keeps its current skill state.
            // SwitchViewToFrontInMulligan restores the skill state later.
            if (!IsFlipped && updateSkill)
            {
                SetBattleUnitSkillState(battleCharacter);
            }

            battleCardController.UpdateCharacter(this.battleCharacter, false,
                team == BattleConstants.Team.Enemy);

            // Passing true drops the previous character's buffs before the new ones are applied.
            UpdateBuffs(battleCharacter.GamerBattleBuffEffects, true);

            // This resets WasReplaced. ReplaceBattleUnitCharacter sets it to true only after this
            // call returns.
            WasReplaced = false;
        }

        private void SetBattleUnitSkillState(IGamerBattleCharacter battleCharacter)
        {
            if (battleCharacter != null)
            {
                // A ready skill shows as Skill_Ready, otherwise as Neutral.
                BattleConstants.BattleSkillStates state = battleCharacter.SkillReady ?
                    BattleConstants.BattleSkillStates.Skill_Ready :
                    BattleConstants.BattleSkillStates.Neutral;

                SetSkillState(state);
            }
        }

        /// <summary>
        /// Sets the state of the skill counter.
        /// </summary>
        /// <param name="state">If set to <c>true</c> state.</param>
        public void SetSkillCounterState(bool state)
        {
            battleSkillController.SetSkillCounterState(state);
        }

        /// <summary>
        /// Sets the state of the Surge VF.
        /// </summary>
        /// <param name="state">If set to <c>true</c> state.</param>
        public void SetSurgeVFXState(bool state)
        {
            (battleUnitView as BattleUnitView).SetSurgeVFXState(state);
        }

        /// <summary>
        /// Sets the state of the Dodge VF.
        /// </summary>
        /// <param name="state">If set to <c>true</c> state.</param>
        public void SetDodgeVFXState(bool state)
        {
            (battleUnitView as BattleUnitView).SetDodgeVFXState(state);
        }

        /// <summary>
        /// Plays the attack animation.
        /// </summary>
        public void PlayAttackAnimation()
        {
            if (battleUnitAnimationController)
            {
                battleUnitAnimationController.PlayAttackAnimation(Team);
            }

            AudioTrigger.Attack.PlaySfx();
        }

        /// <summary>
        /// Plays the dodge animation.
        /// </summary>
        public void PlayDodgeAnimation()
        {
            if (battleUnitAnimationController)
            {
                battleUnitAnimationController.PlayDodgeAnimation(Team);
            }
        }

        public void PlayAffinityAdvantageEffect(CharacterConstants.AffinityAdvantage affinityAdvantage)
        {
            // Normal advantage plays no effect.
            if (affinityAdvantage == CharacterConstants.AffinityAdvantage.NORMAL)
            {
                return;
            }

            // This requires a battle character to be set, or GetBattleCharacter().Character
            // throws.
            battleUnitView.PlayAffinityAdvantageEffect(
                affinityAdvantage,
                (CharacterConstants.Affinity)GetBattleCharacter().Character.Affinity);
        }

        public void ClearAffinityAdvantageEffect()
        {
            battleUnitView.ClearAffinityAdvantageEffect();
        }

        /// <summary>
        /// Sets the state of the skill armed action.
        /// </summary>
        /// <param name="state">If set to <c>true</c> state.</param>
        public void SetSkillArmedActionState(bool state)
        {
            // Arm and disarm handlers are wired or cleared together, so the interaction controller
            // never holds just one of them.
            if (state)
            {
                UpdateSkillArmedAction(ArmSkill);
                UpdateSkillDisarmedAction(DisarmSkill);
            }
            else
            {
                UpdateSkillArmedAction(null);
                UpdateSkillDisarmedAction(null);
            }
        }

        /// <summary>
        /// Set the skill state.
        /// </summary>
        /// <param name="state">the skill state.</param>
        public void SetSkillState(BattleConstants.BattleSkillStates state)
        {
            // This needs characterModel, so it requires a prior UpdateBattleUnitWithCharacter. The
            // state change runs as a coroutine on this unit, so it stops if the GameObject is
            // inactive.
            if (battleSkillController != null)
            {
                StartCoroutine(battleSkillController.SetSkillState(state, characterModel.ActiveSkill));
            }
        }

        /// <summary>
        /// Updates the on swipe unit action.
        /// </summary>
        /// <param name="onUnitSwipeAction">On unit swipe action.</param>
        public void UpdateOnSwipeUnitAction(Action<UnityEngine.UI.SwipeEventData, IBattleUnit> onUnitSwipeAction)
        {
            // The outside handler is stored, and the controller gets a wrapper that adds this unit
            // as the second argument.
            OnUnitSwipedForState = onUnitSwipeAction;
            cardInteractionController.UpdateOnSwipeUnitAction(OnUnitSwipeForState);
        }

        private void UpdateSkillArmedAction(Action skillArmed)
        {
            cardInteractionController.UpdateOnSkillArmedAction(skillArmed);
        }

        private void UpdateSkillDisarmedAction(Action skillDisarmed)
        {
            cardInteractionController.UpdateOnSkillDisarmedAction(skillDisarmed);
        }

        /// <summary>
        /// Updates the on tap unit action.
        /// </summary>
        /// <param name="onTapUnitAction">On tap unit action.</param>
        public void UpdateOnTapUnitAction(Action<IBattleUnit> onTapUnitAction)
        {
            // The wrapper passes this unit to the stored handler, so the interaction controller
            // does not need to know about it.
            OnUnitSelectedForBattle = onTapUnitAction;
            cardInteractionController.UpdateOnTapUnitAction(OnUnitSelectForBattle);
        }

        /// <summary>
        /// Updates the on long tap unit action.
        /// </summary>
        /// <param name="onLongTapUnitAction">On long tap unit action.</param>
        public void UpdateOnLongTapUnitAction(Action<IBattleUnit> onLongTapUnitAction)
        {
            // The detail wrapper also checks CardDetailsEnabled and isHidden before it calls this
            // handler.
            OnUnitSelectedForDetail = onLongTapUnitAction;
            cardInteractionController.UpdateOnLongTapUnitAction(OnUnitSelectForDetails);
        }

        /// <summary>
        /// Updates the on unit discarded action.
        /// </summary>
        /// <param name="onDiscardAction">On discard action.</param>
        public void UpdateOnUnitDiscardedAction(Action<IBattleUnit> onDiscardAction)
        {
            OnUnitDiscarded = onDiscardAction;
            cardInteractionController.UpdateOnUnitDiscardedAction(OnUnitDiscard);
        }

        /// <summary>
        /// Sets the state of the battle unit mode.
        /// </summary>
        /// <param name="newModeState">New mode state.</param>
        public void SetBattleUnitModeState(BattleConstants.BattleUnitModeStates newModeState)
        {
            // The switch adjusts the requested state. Default is promoted to Initiative while the
            // quick buff holds, and a request for Initiative is ignored while in Blitz.
            if (currentModeState == newModeState)
            {
                return;
            }

            switch (newModeState)
            {
                case BattleConstants.BattleUnitModeStates.Default:

                    if (IsInitiativeBuffActive(CurrentBuffs))
                    {
                        newModeState = BattleConstants.BattleUnitModeStates.Initiative;
                    }

                    break;
                case BattleConstants.BattleUnitModeStates.Initiative:
                    if (currentModeState == BattleConstants.BattleUnitModeStates.Blitz)
                    {
                        return;
                    }

                    break;
            }

            // The stored state and the view are updated together, so the view always shows the
            // adjusted state, not the raw request.
            currentModeState = newModeState;

            (battleUnitView as BattleUnitView).SetModeState(newModeState, Team);
        }

        /// <summary>
        /// Switch the views from two-phases mulligan.
        /// </summary>
        public void SwitchViewToMulligan()
        {
            ShowFaceRepresentation(false);
            battleCardController.SetMulliganViewState(true);
            SetSkillState(BattleConstants.BattleSkillStates.Skill_On_Mulligan);

            OnMoveToMulligan(this);
        }

        /// <summary>
        /// Switch the views from two-phases mulligan.
        /// </summary>
        public void SwitchViewToBackInMulligan()
        {
            // isHidden blocks the long-tap detail view while the card is face down.
            IsFlipped = true;
            isHidden = true;
            SetSkillState(BattleConstants.BattleSkillStates.None);
        }
        
        /// <summary>
        /// Switch the views from two-phases mulligan.
        /// </summary>
        public void SwitchViewToFrontInMulligan()
        {
            IsFlipped = false;
            isHidden = false;
            SetBattleUnitSkillState(GetBattleCharacter());
        }

        /// <summary>
        /// Switch the views to board.
        /// </summary>
        /// <param name="indexInBoard">Index in board.</param>
        public void SwitchViewToBoard(int indexInBoard)
        {
            // Setting IndexInBoard to a value other than -1 makes IsInBoard true before the
            // OnMoveToBoard subscribers run.
            IndexInBoard = indexInBoard;
            battleCardController.SetMulliganViewState(false);

            SetSkillState(BattleConstants.BattleSkillStates.Skill_On_Board);

            OnMoveToBoard(this);
        }

        /// <summary>
        /// The BattleUnit was discarded during THE deal.
        /// </summary>
        public void SwitchViewToHand()
        {
            // This resets IndexInBoard and the board visuals before the skill button is re-enabled
            // and OnMoveToHand fires.
            SwitchViewToDefault();
            battleSkillController.SetSkillButtonState(true);
            OnMoveToHand(this);
        }

        /// <summary>
        /// Switch the views to default.
        /// </summary>
        public void SwitchViewToDefault()
        {
            IndexInBoard = -1;
            ClearAffinityAdvantageEffect();
            SetSurgeVFXState(false);
            ShowFaceRepresentation(false);
            battleCardController.SetMulliganViewState(false);
        }

        /// <summary>
        /// Sets the card info objects visible.
        /// </summary>
        /// <param name="visible">If set to <c>true</c> visible.</param>
        public void SetCardInfoObjectsVisible(bool visible)
        {
            foreach (GameObject cardInfoObject in cardInfoObjects)
            {
                if (cardInfoObject != null)
                {
                    cardInfoObject.SetActive(visible);
                }
            }
        }

        /// <summary>
        /// Shows the face representation.
        /// </summary>
        /// <param name="show">If set to <c>true</c> show.</param>
        public void ShowFaceRepresentation(bool show)
        {
            battleCardController.ShowFaceRepresentation(show);
        }

        /// <summary>
        /// Highlights the unit.
        /// </summary>
        /// <param name="highlight">If set to <c>true</c> highlight.</param>
        public void HighlightUnit(bool highlight)
        {
            battleUnitView.Select(highlight);
        }

        /// <summary>
        /// Sets the glow state.
        /// </summary>
        /// <param name="state">If set to <c>true</c> state.</param>
        public void SetPromptGlowState(bool state)
        {
            battleUnitView.SetPromptGlowState(state);
        }

        /// <summary>
        /// Clears the data.
        /// </summary>
        public void ClearData()
        {
            ClearAffinityAdvantageEffect();
            SetSurgeVFXState(false);
            HighlightUnit(false);

            battleCharacter = null;
            // The setter clamps this to 0. Because battleCharacter is null, IsDead is true anyway.
            LocalHP = -1;

            // Only the discard handler is cleared. Tap, long-tap and swipe handlers stay as they
            // are.
            OnUnitDiscarded = null;

            cardInteractionController.UpdateOnUnitDiscardedAction(null);

            battleCardController.ClearData();

            // If the quick buff is still in CurrentBuffs, this may become Initiative. Any Blitz
            // state is left as is.
            SetBattleUnitModeState(BattleConstants.BattleUnitModeStates.Default);
        }

        /// <summary>
        /// Gets or sets the battle character identifier.
        /// </summary>
        /// <value>The battle character identifier.</value>
        public int BattleCharacterId { get; set; }

        public int IndexInDeck
        {
            get { return BattleCharacterId; }
        }

        /// <summary>
        /// Gets the affinity.
        /// </summary>
        /// <value>The affinity.</value>
        public int Affinity { get { return characterModel != null ? characterModel.Affinity : -1; } }

        /// <summary>
        /// Gets the affinity enum.
        /// </summary>
        /// <value>The affinity enum.</value>
        public CharacterConstants.Affinity AffinityEnum
        {
            get
            {
                return characterModel != null ? characterModel.AffinityEnum : CharacterConstants.Affinity.None;
            }
        }

        /// <summary>
        /// Gets the card class.
        /// </summary>
        /// <value>The card class.</value>
        public int CardClass { get { return characterModel != null ? characterModel.CardClass : 0; } }

        /// <summary>
        /// Gets the card class enum.
        /// </summary>
        /// <value>The card class enum.</value>
        public CharacterConstants.CardClass CardClassEnum { get { return characterModel != null ? characterModel.CardClassEnum : CharacterConstants.CardClass.None; } }

        /// <summary>
        /// Gets or sets the team.
        /// </summary>
        /// <value>The team.</value>
        public BattleConstants.Team Team { get { return team; } set { team = value; } }

        /// <summary>
        /// Ises the dead.
        /// </summary>
        /// <value><c>true</c> if this instance is dead; otherwise, <c>false</c>.</value>
        public bool IsDead
        {
            get
            {
                // A unit with no character counts as dead, so cleared units pass the death check.
                if (battleCharacter == null)
                    return true;

                return LocalHP <= 0;
            }
        }

        /// <summary>
        /// Gets or sets the index in hand.
        /// </summary>
        /// <value>The index in hand.</value>
        public int IndexInHand { get; set; }

        /// <summary>
        /// Gets or sets the hand order.
        /// </summary>
        /// <value>The hand order.</value>
        public int HandOrder { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="BattleUnit"/> skill armed.
        /// </summary>
        /// <value><c>true</c> if skill armed; otherwise, <c>false</c>.</value>
        public bool SkillArmed { get; set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="BattleUnit"/> skill ready.
        /// </summary>
        /// <value><c>true</c> if skill ready; otherwise, <c>false</c>.</value>
        public bool SkillReady { get { return battleCharacter == null ? false : battleCharacter.SkillReady; } }

        /// <summary>
        /// Arms the skill.
        /// </summary>
        public void ArmSkill()
        {
            // This needs a battle character, or it throws. Arming is ignored while the skill is
            // not ready.
            if (battleCharacter.SkillReady)
            {
                SkillArmed = true;
                SetSkillState(BattleConstants.BattleSkillStates.Skill_Armed);
            }
        }

        /// <summary>
        /// Disarms the skill.
        /// </summary>
        public void DisarmSkill()
        {
            // The flag is always cleared. The Skill_Ready visual is restored only if the skill is
            // still ready.
            SkillArmed = false;
            if (battleCharacter.SkillReady)
            {
                SetSkillState(BattleConstants.BattleSkillStates.Skill_Ready);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="BattleUnit"/> card details enabled.
        /// </summary>
        /// <value><c>true</c> if card details enabled; otherwise, <c>false</c>.</value>
        public bool CardDetailsEnabled { get; set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="BattleUnit"/> was replaced.
        /// </summary>
        /// <value><c>true</c> if was replaced; otherwise, <c>false</c>.</value>
        public bool WasReplaced { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="BattleUnit"/> is flipped.
        /// </summary>
        /// <value><c>true</c> if is flipped; otherwise, <c>false</c>.</value>
        public bool IsFlipped { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="BattleUnit"/> is captured.
        /// </summary>
        /// <value><c>true</c> if is captured; otherwise, <c>false</c>.</value>
        public bool IsCaptured { get; private set; }

        public IEnumerator PlayPreSkillCastedAnimation()
        {
            SetSkillState(BattleConstants.BattleSkillStates.Skill_Casted);

            yield break;
        }

        public IEnumerator PlayAfterSkillCastedAnimation()
        {
            yield break;
        }

        public IEnumerator PlaySkillCastAnimation(IActiveSkill castedSkill)
        {
            yield return null;
        }

        /// <summary>
        /// Gets the battle character.
        /// </summary>
        /// <returns>The battle character.</returns>
        public IGamerBattleCharacter GetBattleCharacter()
        {
            return battleCharacter;
        }

        /// <summary>
        /// Gets the particle node.
        /// </summary>
        /// <returns>The particle node.</returns>
        public Transform GetParticleNode()
        {
            return battleUnitView.GetContentTransform();
        }

        /// <summary>
        /// Gets the transform.
        /// </summary>
        /// <returns>The transform.</returns>
        public Transform GetTransform()
        {
            return _transform;
        }

        /// <summary>
        /// Gets the transform where the VFxs must stay.
        /// </summary>
        /// <returns>The VFX transform.</returns>
        public Transform GetVFXTransform()
        {
            return VFXTransform;
        }

        /// <summary>
        /// Sets the overlay state.
        /// </summary>
        /// <param name="state">If set to <c>true</c> state.</param>
        public void SetOverlayState(bool state)
        {
            battleUnitView.SetOverlayState(state);
        }

        /// <summary>
        /// Clones the unit.
        /// </summary>
        /// <returns>The unit.</returns>
        public IBattleUnit CloneUnit()
        {
            // Instantiate copies this component and its GameObject. The clone goes under the same
            // parent with the same pose and is returned in its default view, off the board and
            // face down.
            BattleUnit clone = Instantiate(this);
            clone._transform.SetParent(_transform.parent);
            clone._transform.position = _transform.position;
            clone._transform.eulerAngles = _transform.eulerAngles;
            clone._transform.localScale = transform.localScale;

            clone.SwitchViewToDefault();
            return clone;
        }

        public void IncreaseSkillCounter(int increaseAmount, bool isEnemy)
        {
            if (battleCardController != null)
            {
                battleCardController.IncreaseSkillCounter(increaseAmount, isEnemy);
            }
        }

        /// <summary>
        /// Takes the damage.
        /// </summary>
        /// <param name="damageValue">Damage value.</param>
        public void TakeDamageLogic(int damageValue, IHpChange hpChange)
        {
            // The server-side hpChange is authoritative. HP is first snapped to its start value,
            // then the damage from hpChange is applied, then the result is snapped to its end
            // value. With fromAbs 10, Damage 4 and toAbs 5, HP goes 10, then 6, then 5.
            if (LocalHP != hpChange.fromAbs)
            {
                LocalHP = hpChange.fromAbs;
            }

            // The damageValue argument is overridden whenever it differs from hpChange.Damage, so
            // only hpChange affects the result.
            if (damageValue != hpChange.Damage)
            {
                damageValue = hpChange.Damage;
            }

            LocalHP -= damageValue;

            if (LocalHP != hpChange.toAbs)
            {
                LocalHP = hpChange.toAbs;
            }
        }

        public IEnumerator AnimateTakeDamage(int damageValue, IHpChange hpChange,
            CharacterConstants.AffinityAdvantage affinityAdvantage)
        {
            // A dead unit shows the passed-in damage value instead of hpChange.Damage. IsDead here
            // reflects the HP already set by TakeDamageLogic, so that must run first.
            int damageToShow = IsDead ? damageValue : hpChange.Damage;

            yield return StartCoroutine(TakeDamageAndCheckIfDead
                (damageToShow, affinityAdvantage));
        }

        /// <summary>
        /// The HP label animation is started without waiting for it. The coroutine instead waits a
        /// fixed TakeDamage_Duration after the card HP has been updated.
        /// </summary>
        private IEnumerator TakeDamageAndCheckIfDead(int damage,
            CharacterConstants.AffinityAdvantage affinityAdvantage)
        {
            GameObject instantiatedObject =
                BattleAnimationHelpers.GetAnimationPrefabInstanceAndSetupAudio("CardHpEffect");

            CardHPController cardHpController =
                instantiatedObject.GetComponent<CardHPController>();

            // When the prefab has no CardHPController, no number is shown, but the card HP still
            // updates and the wait still happens.
            if (cardHpController)
            {
                cardHpController.transform.position = GetVFXTransform().position;
                cardHpController.LocalizationService = _localizationService;
                StartCoroutine(cardHpController.AnimateTakeDamage

                    (damage, battleCharacter.MaxHp,
                    GetVFXTransform(), affinityAdvantage, GetTransform()));
            }

            battleCardController.UpdateHp(LocalHP, battleCharacter.MaxHp);
            yield return new WaitForSeconds(BattleAnimationTimes.Instance.TakeDamage_Duration);
        }

        public IEnumerator CheckIsDeadSequence(Action callback)
        {
            // OnUnitDead always holds at least the default handler, so in practice only IsDead
            // gates the death sequence.
            if (IsDead && OnUnitDead != null)
            {
                // OnAfterUnitDead fires before any death handler runs and is not awaited.
                OnAfterUnitDead(this);

                // Counts every subscriber, including the default no-op handler that Initialize
                // installs. Each handler must call its done callback exactly once, or this
                // coroutine keeps yielding forever; a handler that calls it twice lets the wait
                // end early.
                int cbWaiting = OnUnitDead.GetInvocationList().Length;        

                // All handlers share one callback that decrements the counter. With the default
                // handler and two subscribers, cbWaiting starts at 3 and the wait ends once all
                // three have reported.
                OnUnitDead(this, delegate() { cbWaiting--; });                

                while (cbWaiting > 0)
                {
                    yield return null;
                }
            }

            // The callback runs whether or not the unit died, so callers can chain on it
            // unconditionally.
            if (callback != null)
            {
                callback();
            }
        }
        
        /// <summary>
        /// Mark the unit as captured.
        /// </summary>
        public void CaptureCard()
        {
            IsCaptured = true;

            if (OnUnitCaptured != null)
            {
                OnUnitCaptured(this);
            }
        }

        /// <summary>
        /// Adds the damage value to sequence.
        /// </summary>
        /// <param name="sequence">Sequence.</param>
        /// <param name="labelTransform">Label transform.</param>
        /// <param name="insertAtTime">Insert at time.</param>
        /// <param name="verticalOffset">Vertical offset.</param>
        /// <param name="duration">Duration.</param>
        /// <param name="onComplete">On complete.</param>
        public void AddDamageValueToSequence(Sequence sequence, Transform labelTransform, float insertAtTime, float verticalOffset,
            float duration, Action onComplete = null)
        {
            // The label moves down along local Z by verticalOffset. The move is inserted at a
            // fixed time, so it can overlap other tweens in the sequence.
            sequence.Insert(insertAtTime,
                labelTransform.DOLocalMoveZ(labelTransform.localPosition.z - verticalOffset, duration).
                OnComplete(() =>
                {
                    if (onComplete != null)
                    {
                        onComplete();
                    }
                }));
        }

        /// <summary>
        /// The sequence plays right away, and the coroutine resumes when the scale tween finishes.
        /// easeType is not applied to the tween.
        /// </summary>
        public IEnumerator SetUnitScale(Vector3 toScale, float duration, Ease easeType = Ease.Linear)
        {
            var tweenSequence = DOTween.Sequence();

            tweenSequence.Append(transform.DOScale(toScale, duration));

            yield return tweenSequence.Play().WaitForCompletion();
        }

        /// <summary>
        /// Moves the unit.
        /// </summary>
        /// <param name="unitTransform">Unit transform.</param>
        /// <param name="referenceTransform">Reference transform.</param>
        /// <param name="animationDuration">Animation duration.</param>
        public void MoveUnit(Transform unitTransform, Transform referenceTransform, float animationDuration,
            Ease easeType = Ease.Linear, Action cb = null)
        {
            // worldPositionStays keeps the world pose, so the tweens below animate from where the
            // unit was toward the reference's origin, unit scale and rotation.
            unitTransform.SetParent(referenceTransform, true); 
            // The layer is changed at once, so the unit renders with the target's layer for the
            // whole move.
            unitTransform.gameObject.SetLayerRecursively(referenceTransform.gameObject.layer);

            unitTransform.DOLocalMove(Vector3.zero, animationDuration).SetEase(easeType);
            unitTransform.DOScale(Vector3.one, animationDuration).SetEase(easeType);
            // Only the rotate tween reports completion. It has the same duration and ease as the
            // move and scale tweens, so they all end together.
            unitTransform.DORotate(referenceTransform.eulerAngles, animationDuration).SetEase
                                     (easeType).OnComplete(() =>
                                     {
                                         if (cb != null)
                                         {
                                             cb();
                                         }
                                     });
        }

        /// <summary>
        /// Ons the unit swipe for state.
        /// </summary>
        /// <param name="eventData">Event data.</param>
        private void OnUnitSwipeForState(UnityEngine.UI.SwipeEventData eventData)
        {
            if (OnUnitSwipedForState != null)
            {
                OnUnitSwipedForState(eventData, this);
            }
        }

        /// <summary>
        /// Ons the unit select for details.
        /// </summary>
        private void OnUnitSelectForDetails()
        {
            // Details open only while they are enabled and the card is face up. The selection
            // sound plays only when the handler runs.
            if (CardDetailsEnabled && !isHidden && OnUnitSelectedForDetail != null)
            {
                OnUnitSelectedForDetail(this);
                AudioTrigger.Selection.PlaySfx();
            }
        }

        /// <summary>
        /// Ons the unit select for battle.
        /// </summary>
        private void OnUnitSelectForBattle()
        {
            if (OnUnitSelectedForBattle != null)
            {
                OnUnitSelectedForBattle(this);
            }
        }

        /// <summary>
        /// Ons the unit discard.
        /// </summary>
        private void OnUnitDiscard()
        {
            if (OnUnitDiscarded != null)
            {
                OnUnitDiscarded(this);
            }
        }

        /// <summary>
        /// Sets the unit swipe button state.
        /// </summary>
        /// <param name="state">If set to <c>true</c> state.</param>
        public void SetUnitSwipeButtonState(bool state)
        {
            if (cardInteractionController)
            {
                cardInteractionController.SetUnitSwipeButtonState(state);
            }
        }

        /// <summary>
        /// Sets the state of the unit button.
        /// </summary>
        /// <param name="state">If set to <c>true</c> state.</param>
        public void SetUnitButtonState(bool state)
        {
            if (cardInteractionController)
            {
                cardInteractionController.SetUnitButtonState(state);
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="BattleUnit"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current
        /// <see cref="BattleUnit"/>.</returns>
        public override string ToString()
        {
            return string.Format("[BattleUnit: LocalHP={0}, BattleCharacterId={1}, Affinity={2}, Team={3}, IsDead={4}, IndexInHand={5}, SkillArmed={6}]", LocalHP, BattleCharacterId, Affinity, Team, IsDead, IndexInHand, SkillArmed);
        }

        #endregion
    }
}
