using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Battle
{
    /// <summary>
    /// A card unit that moves between hand, board and mulligan. It raises events on each move, on
    /// death and on capture.
    /// </summary>
    public interface IBattleUnit
    {
        event Action<IBattleUnit> OnMoveToHand;
        
        event Action<IBattleUnit> OnMoveToBoard;
        
        event Action<IBattleUnit> OnMoveToMulligan;

        event Action<IBattleUnit> OnAfterUnitDead;
        
        /// <summary>
        /// Raised when the unit is captured; IsCaptured reports the same state.
        /// </summary>
        event Action<IBattleUnit> OnUnitCaptured;
        
        /// <summary>
        /// Current unit buffs.
        /// </summary>
        Dictionary<string, IBuffEffectData> CurrentBuffs { get; set; }

        /// <summary>
        /// Unit transform.
        /// </summary>
        GameObject Unit { get; }
        
        /// <summary>
        /// Is unit on board.
        /// </summary>
        bool IsInBoard { get; }
        
        /// <summary>
        /// Index of unit on board.
        /// </summary>
        int IndexInBoard { get; set; }

        /// <summary>
        /// Battle unit id.
        /// </summary>
        int BattleCharacterId { get; set; }

        /// <summary>
        /// Index of the unit in its team's deck: the battle id its card is dealt under.
        /// </summary>
        int IndexInDeck { get; }

        /// <summary>
        /// Affinity of unit (Wind, water, fire...)
        /// </summary>
        int Affinity { get; }

        /// <summary>
        /// Typed form of Affinity.
        /// </summary>
        CharacterConstants.Affinity AffinityEnum { get; }

        /// <summary>
        /// Card class of unit.
        /// </summary>
        int CardClass { get; }

        /// <summary>
        /// Typed form of CardClass.
        /// </summary>
        CharacterConstants.CardClass CardClassEnum { get; }

        /// <summary>
        /// Team type.
        /// </summary>
        BattleConstants.Team Team { get; set; }

        /// <summary>
        /// Unit dead state.
        /// </summary>
        bool IsDead { get; }

        /// <summary>
        /// Index of unit in hand.
        /// </summary>
        int IndexInHand { get; set; }

        /// <summary>
        /// Unit hp.
        /// </summary>
        int LocalHP { get; set; }
        
        /// <summary>
        /// Is skill ready.
        /// </summary>
        bool SkillReady { get; }
        
        /// <summary>
        /// Is skill armed.
        /// </summary>
        bool SkillArmed { get; set; }
        
        /// <summary>
        /// Show card details.
        /// </summary>
        bool CardDetailsEnabled { get; set; }

        /// <summary>
        /// Is unit flipped.
        /// </summary>
        bool IsFlipped { get; }
        
        /// <summary>
        /// true if this unit was replaced inside board.
        /// </summary>
        bool WasReplaced { get; }
        
        /// <summary>
        /// Returns true if captured.
        /// </summary>
        bool IsCaptured { get; }

        /// <summary>
        /// Initialize unit.
        /// </summary>
        /// <param name="deckController"></param>
        void Initialize(IBattleDeckController deckController);

        /// <summary>
        /// Arm current unit skill.
        /// </summary>
        void ArmSkill();

        /// <summary>
        /// Disarm current unit skill.
        /// </summary>
        void DisarmSkill();

        /// <summary>
        /// Subscribe to script event for unit attack.
        /// </summary>
        /// <param name="action"></param>
        void SubscribeToUnitAttack(Action action);

        /// <summary>
        /// Unsubscribe from script event for unit attack.
        /// </summary>
        /// <param name="action"></param>
        void UnsubscribeFromUnitAttack(Action action);

        /// <summary>
        /// Subscribe to script event for unit dead.
        /// </summary>
        /// <param name="action"></param>
        void SubscribeToUnitDead(Action<IBattleUnit, Action> action);

        /// <summary>
        /// Unsubscribe from script event for unit dead.
        /// </summary>
        /// <param name="action"></param>
        void UnsubscribeFromUnitDead(Action<IBattleUnit, Action> action);

        /// <summary>
        /// Subscribe to script event for update buffs.
        /// </summary>
        /// <param name="action"></param>
        void SubscribeToUpdateBuffs(Action<IBattleUnit, Dictionary<string, IBuffEffectData>> action);

        /// <summary>
        /// Unsubscribe from script event for update buffs.
        /// </summary>
        /// <param name="action"></param>
        void UnsubscribeFromUpdateBuffs(Action<IBattleUnit, Dictionary<string, IBuffEffectData>> action);

        /// <summary>
        /// Clear all buffs
        /// </summary>
        void ClearBuffs();

        /// <summary>
        /// Remove buff by key
        /// </summary>
        /// <param name="buffKey">Buff key for remove</param>
        void RemoveBuffComplete(string buffKey);

        /// <summary>
        /// Remove buff by key
        /// </summary>
        /// <param name="buffKey">Buff key for remove</param>
        /// <param name="isExplicitNegative">Is a negative explicit buff</param>
        void RemoveBuffWithExplicitNegativeFlag(string buffKey, bool isExplicitNegative);

        /// <summary>
        /// Update unit buffs like atk+(960) or hp+(9213)
        /// </summary>
        /// <param name="gamerBattleBuffs"></param>
        void UpdateBuffs(Dictionary<string, IGamerBattleBuffEffect[]> gamerBattleBuffs, bool clearPreviousBuffs = false);

        /// <summary>
        /// Refresh unit stats.
        /// </summary>
        void RefreshHandStats();

        /// <summary>
        /// Show skill progress.
        /// </summary>
        /// <param name="state"></param>
        void SetSkillCounterState(bool state);

        /// <summary>
        /// Surge animation controller.
        /// </summary>
        /// <param name="state"></param>
        void SetSurgeVFXState(bool state);

        /// <summary>
        /// Dodge animation controller.
        /// </summary>
        /// <param name="state"></param>
        void SetDodgeVFXState(bool state);

        /// <summary>
        /// Play attack animation.
        /// </summary>
        void PlayAttackAnimation();

        /// <summary>
        /// Play dodge animation.
        /// </summary>
        void PlayDodgeAnimation();

        /// <summary>
        /// Play affinity animation.
        /// </summary>
        /// <param name="affinityAdvantage"></param>
        void PlayAffinityAdvantageEffect(CharacterConstants.AffinityAdvantage affinityAdvantage);

        /// <summary>
        /// Clear affinity animation.
        /// </summary>
        void ClearAffinityAdvantageEffect();

        /// <summary>
        /// Switch to skill armed action state.
        /// </summary>
        /// <param name="state"></param>
        void SetSkillArmedActionState(bool state);

        /// <summary>
        /// Set unit mode (hand, board, etc.)
        /// </summary>
        /// <param name="newModeState"></param>
        void SetBattleUnitModeState(BattleConstants.BattleUnitModeStates newModeState);

        /// <summary>
        /// Clear unit data.
        /// </summary>
        void ClearData();

        /// <summary>
        /// Update battle character cached reference.
        /// </summary>
        void UpdateGamerBattleCharacter(IGamerBattleCharacter battleCharacter);
        
        /// <summary>
        /// Update unit character.
        /// </summary>
        /// <param name="battleCharacterId"></param>
        /// <param name="battleCharacter"></param>
        /// <param name="updateSkill"></param>
        /// <param name="isLeader"></param>
        void UpdateBattleUnitWithCharacter(int battleCharacterId, IGamerBattleCharacter battleCharacter, bool updateSkill, bool isLeader);
        
        /// <summary>
        /// Replace unit character.
        /// </summary>
        /// <param name="battleCharacterId"></param>
        /// <param name="battleCharacter"></param>
        /// <param name="updateSkill"></param>
        void ReplaceBattleUnitCharacter(int battleCharacterId, IGamerBattleCharacter battleCharacter, bool updateSkill);

        /// <summary>
        /// Update UI action bind.
        /// </summary>
        /// <param name="onUnitSwipeAction"></param>
        void UpdateOnSwipeUnitAction(Action<SwipeEventData, IBattleUnit> onUnitSwipeAction);

        /// <summary>
        /// Update UI action bind.
        /// </summary>
        /// <param name="onSelectAction"></param>
        void UpdateOnTapUnitAction(Action<IBattleUnit> onSelectAction);

        /// <summary>
        /// Update UI action bind.
        /// </summary>
        /// <param name="onLongTapUnitAction"></param>
        void UpdateOnLongTapUnitAction(Action<IBattleUnit> onLongTapUnitAction);

        /// <summary>
        /// Update UI action bind when discarded.
        /// </summary>
        /// <param name="onSelectAction"></param>
        void UpdateOnUnitDiscardedAction(Action<IBattleUnit> onSelectAction);

        /// <summary>
        /// Move to back in mulligan.
        /// </summary>
        void SwitchViewToBackInMulligan();

        /// <summary>
        /// Move to front in mulligan.
        /// </summary>
        void SwitchViewToFrontInMulligan();

        /// <summary>
        /// Move to mulligan.
        /// </summary>
        void SwitchViewToMulligan();
        
        /// <summary>
        /// Move to board.
        /// </summary>
        /// <param name="indexInBoard"></param>
        void SwitchViewToBoard(int indexInBoard);

        /// <summary>
        /// Move to hand.
        /// </summary>
        void SwitchViewToHand();

        /// <summary>
        /// Switch to front card view so its visible to both teams.
        /// </summary>
        void SwitchViewToDefault();

        /// <summary>
        /// Turns the visibility of cards unit model related components
        /// </summary>
        /// <param name="visible">Visibility state</param>
        void SetCardInfoObjectsVisible(bool visible);

        /// <summary>
        /// Switch unit faces.
        /// </summary>
        /// <param name="show"></param>
        void ShowFaceRepresentation(bool show);

        /// <summary>
        /// Highlight or unhighlight unit.
        /// </summary>
        /// <param name="highlight"></param>
        void HighlightUnit(bool highlight);

        /// <summary>
        /// Set prompt glow state.
        /// </summary>
        /// <param name="state"></param>
        void SetPromptGlowState(bool state);

        /// <summary>
        /// Apply damage logic on unit.
        /// </summary>
        /// <param name="damageValue"></param>
        /// <param name="hpChange"></param>
        void TakeDamageLogic(int damageValue, IHpChange hpChange);
        
        /// <summary>
        /// Apply damage related animation on unit.
        /// </summary>
        /// <param name="damage"></param>
        /// <param name="hpChange"></param>
        /// <param name="affinityAdvantage"></param>
        /// <returns></returns>
        IEnumerator AnimateTakeDamage(int damage, IHpChange hpChange, CharacterConstants.AffinityAdvantage affinityAdvantage);

        /// <summary>
        /// Check if unit is dead.
        /// </summary>
        /// <param name="callback"></param>
        /// <returns></returns>
        IEnumerator CheckIsDeadSequence(Action callback);

        /// <summary>
        /// Capture card.
        /// </summary>
        void CaptureCard();

        /// <summary>
        /// Increase skill counter.
        /// </summary>
        /// <param name="increaseAmount"></param>
        /// <param name="isEnemy"></param>
        void IncreaseSkillCounter(int increaseAmount, bool isEnemy);

        /// <summary>
        /// Temporary unit scale modifier while sorting board units.
        /// </summary>
        /// <param name="toScale"></param>
        /// <param name="duration"></param>
        /// <param name="easeType"></param>
        /// <returns></returns>
        IEnumerator SetUnitScale(Vector3 toScale, float duration, Ease easeType = Ease.Linear);

        /// <summary>
        /// Coroutine run before the skill cast.
        /// </summary>
        IEnumerator PlayPreSkillCastedAnimation();

        /// <summary>
        /// Coroutine run after the skill cast.
        /// </summary>
        IEnumerator PlayAfterSkillCastedAnimation();

        /// <summary>
        /// Coroutine animating the given skill being cast.
        /// </summary>
        IEnumerator PlaySkillCastAnimation(IActiveSkill castedSkill);

        /// <summary>
        /// Returns the cached character that UpdateGamerBattleCharacter replaces.
        /// </summary>
        IGamerBattleCharacter GetBattleCharacter();

        /// <summary>
        /// Anchor point for particles attached to this unit.
        /// </summary>
        Transform GetParticleNode();

        Transform GetTransform();

        /// <summary>
        /// Anchor point for VFX, kept apart from the unit transform.
        /// </summary>
        Transform GetVFXTransform();

        /// <summary>
        /// Turns the unit overlay on or off.
        /// </summary>
        void SetOverlayState(bool state);

        /// <summary>
        /// Create a copy of this unit
        /// </summary>
        /// <returns>A clone unit should return a copy without any subscriptions, and not part of any collections.</returns>
        IBattleUnit CloneUnit();

        /// <summary>
        /// Set swipe button active state.
        /// </summary>
        /// <param name="state"></param>
        void SetUnitSwipeButtonState(bool state);
        
        /// <summary>
        /// Set button state.
        /// </summary>
        /// <param name="state"></param>
        void SetUnitButtonState(bool state);
        
        /// <summary>
        /// Set move tween unit from one transform to another.
        /// </summary>
        /// <param name="unitTransform"></param>
        /// <param name="referenceTransform"></param>
        /// <param name="animationDuration"></param>
        /// <param name="easeType"></param>
        /// <param name="cb"></param>
        void MoveUnit(Transform unitTransform, Transform referenceTransform, float animationDuration, Ease easeType = Ease.Linear,
            Action cb = null);
    }
}
