/*
 * Moves a battle unit's card from the hand to a board slot with a tween whose duration and easing
 * depend on the card's rarity, and serves as the base for the battle phases that place cards.
 * AddToPreBoard and AddToBoard each claim the next free slot from the deck controller and turn the
 * character's numeric rarity into a CardRarity. They then look up a (duration, ease) pair and
 * start the card animator's MoveUnit coroutine on this component. Both lookups refresh the shared
 * battleTimes field from the BattleAnimationTimes singleton on every call. Errors are reported,
 * the long-wait loading is stopped and the error is handed to the controller.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers
{
    public class BattlePreparationPhase : AbstractMonoBehaviourBattlePhase<BattleController>
    {
        /// <summary>
        /// Reassigned from the BattleAnimationTimes singleton at the start of each rarity lookup,
        /// before any of its fields are read.
        /// </summary>
        protected Battle.AnimationTimes.BattleAnimationTimes battleTimes;
        /// <summary>
        /// Gates SubscribeToAutoplayChanges, so autoplay toggles reach the phase only while this is
        /// true; nothing in this class sets it.
        /// </summary>
        protected bool currentPhaseInProgress;

        public BattlePreparationPhase()
        {
        }
        
        protected virtual void AddToPreBoard(BattleDeckController deckController, IBattleUnit battleUnit)
        {
            // it should exist in a battle board, while having a pre placement animation.
            SlotData battleSlot = deckController.UseNextPreBattleAvalailableSlot(battleUnit.BattleCharacterId);
            // The unit's view is switched to its board form for this slot index before the move
            // coroutine starts.
            battleUnit.SwitchViewToBoard(battleSlot.Index);
            CharacterConstants.CardRarity cardRarity = GetRarity(battleUnit.GetBattleCharacter().Character.Rarity);
            var preBoardAnimationSetup = GetPreBoardAnimationParamsPerRarity(cardRarity);
            // The pair's Key is the duration and its Value the ease; no completion callback is
            // passed here, unlike in AddToBoard.
            StartCoroutine(Controller.CardAnimator.MoveUnit(battleUnit.GetTransform(), battleSlot.SlotTransform, preBoardAnimationSetup.Key, preBoardAnimationSetup.Value,null, true));
        }

        protected virtual void AddToBoard(BattleDeckController deckController, IBattleUnit battleUnit)
        {
            SlotData battleSlot = deckController.UseNextBattleAvalailableSlot(battleUnit.BattleCharacterId);
            CharacterConstants.CardRarity cardRarity = GetRarity(battleUnit.GetBattleCharacter().Character.Rarity);
            var boardAnimationSetup = GetBoardAnimationParamsPerRarity(cardRarity);
            
            // The card-placed sound is given to MoveUnit as its callback rather than played
            // immediately.
            StartCoroutine(Controller.CardAnimator.MoveUnit(battleUnit.GetTransform(), battleSlot.SlotTransform, boardAnimationSetup.Key, boardAnimationSetup.Value, ()=>{AudioTrigger.Card_placed.PlaySfx();}, true));
            // Rarity particles are added at the slot right away, without waiting for the move
            // coroutine to reach it.
            Controller.CurrentBoardController.AddBoarCardRarityParticles(cardRarity, battleSlot.SlotTransform);
        }

        /// <summary>
        /// CardsPlacementPhase overrides this to reset its advantage counter and then calls
        /// FinishPhase itself, bypassing this base version.
        /// </summary>
        protected virtual void EndPhase()
        {
            Controller.FinishPhase();
        }

        protected virtual void OnError(IErrors error)
        {
            // The error code is logged before the loading indicator is stopped and the controller
            // processes the error.
            Controller.ErrorReporterService.ReportMessage("> BattlePreparationPhase: OnError " + error.ErrorCode);
            Controller.StopLongWaitLoading();
            Controller.ProcessError(error);
        }

        /// <summary>
        /// Returns (duration, ease) for moving a hand card to the pre-battle slot. Common, and any
        /// rarity without a case, falls to the default branch and uses the Common timings; this
        /// includes a value cast from a number that names no member.
        /// </summary>
        private KeyValuePair<float, Ease> GetPreBoardAnimationParamsPerRarity(CharacterConstants.CardRarity rarity)
        {
            battleTimes = Battle.AnimationTimes.BattleAnimationTimes.Instance;
            switch (rarity)
            {
                case CharacterConstants.CardRarity.Uncommon:
                    return new KeyValuePair<float, Ease>(battleTimes.BattleUnCommonHandUnit_ToPreBattleBoard_AnimationDuration, battleTimes.BattleUnCommonHandUnit_ToPreBattleBoard_EaseType);
                case CharacterConstants.CardRarity.Rare:
                    return new KeyValuePair<float, Ease>(battleTimes.BattleRareHandUnit_ToPreBattleBoard_AnimationDuration, battleTimes.BattleRareHandUnit_ToPreBattleBoard_EaseType);
                case CharacterConstants.CardRarity.Epic:
                    return new KeyValuePair<float, Ease>(battleTimes.BattleEpicHandUnit_ToPreBattleBoard_AnimationDuration, battleTimes.BattleEpicHandUnit_ToPreBattleBoard_EaseType);
                case CharacterConstants.CardRarity.Legendary:
                    return new KeyValuePair<float, Ease>(battleTimes.BattleLegendaryHandUnit_ToPreBattleBoard_AnimationDuration, battleTimes.BattleLegendaryHandUnit_ToPreBattleBoard_EaseType);
                default:
                    return new KeyValuePair<float, Ease>(battleTimes.BattleCommonHandUnit_ToPreBattleBoard_AnimationDuration, battleTimes.BattleCommonHandUnit_ToPreBattleBoard_EaseType);
            }
        }
        /// <summary>
        /// Registers a wrapper on the controller's autoplay toggle event that forwards the new
        /// state to OnAutoplay only while currentPhaseInProgress is true. Toggles that arrive at
        /// other times are dropped, not queued.
        /// </summary>
        protected void SubscribeToAutoplayChanges(Action<bool> OnAutoplay)
        {
            Controller.SetupAutoplayOnToggleEvent((autoplayOn)=>
            {
                if(currentPhaseInProgress)
                {
                    OnAutoplay(autoplayOn);
                }
            });
        }
        /// <summary>
        /// Same mapping as the pre-board lookup but with the ToBattleBoard timings, which
        /// AddToBoard uses for the final placement.
        /// </summary>
        private KeyValuePair<float, Ease> GetBoardAnimationParamsPerRarity(CharacterConstants.CardRarity rarity)
        {
            battleTimes = Battle.AnimationTimes.BattleAnimationTimes.Instance;
            switch (rarity)
            {
                case CharacterConstants.CardRarity.Uncommon:
                    return new KeyValuePair<float, Ease>(battleTimes.BattleUnCommonHandUnit_ToBattleBoard_AnimationDuration, battleTimes.BattleUnCommonHandUnit_ToBattleBoard_EaseType);
                case CharacterConstants.CardRarity.Rare:
                    return new KeyValuePair<float, Ease>(battleTimes.BattleRareHandUnit_ToBattleBoard_AnimationDuration, battleTimes.BattleRareHandUnit_ToBattleBoard_EaseType);
                case CharacterConstants.CardRarity.Epic:
                    return new KeyValuePair<float, Ease>(battleTimes.BattleEpicHandUnit_ToBattleBoard_AnimationDuration, battleTimes.BattleEpicHandUnit_ToBattleBoard_EaseType);
                case CharacterConstants.CardRarity.Legendary:
                    return new KeyValuePair<float, Ease>(battleTimes.BattleLegendaryHandUnit_ToBattleBoard_AnimationDuration, battleTimes.BattleLegendaryHandUnit_ToBattleBoard_EaseType);
                default:
                    return new KeyValuePair<float, Ease>(battleTimes.BattleCommonHandUnit_ToBattleBoard_AnimationDuration, battleTimes.BattleCommonHandUnit_ToBattleBoard_EaseType);
            }
        }

        /// <summary>
        /// Plain enum cast with no range check: if 99 names no member, the result stays 99 and
        /// reaches each switch's default, which animates it as Common.
        /// </summary>
        private CharacterConstants.CardRarity GetRarity(long rarity)
        {
            return (CharacterConstants.CardRarity)rarity;
        }
    }
}
