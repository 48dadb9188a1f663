/*
 * Battle animation contract: ProcessBattleAction and the attack and skill handlers play out one
 * battle action, the sequence and individual methods play effect animations for an actor, and
 * post-battle effects run as a batch or singly. Each playback method returns IEnumerator, so
 * callers run or yield it as a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.MVP.Popups;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Battle
{
    public enum AnimationHandlerTypes
    {
        NONE,
        HIT,
        BUFF_HIT,
        RANDOM_HIT,
        NO_DAMAGE,
        FAILED_ATTACK,
        ACTOR_EFFECT,
        TARGET_EFFECT,
        OVERLAP,
        MISS_HIT,
        /// <summary>
        /// Values jump from MISS_HIT (9) to 11, so no member has value 10; DODGE_HIT and IMMUNE_HIT
        /// follow EMPTY as 13 and 14.
        /// </summary>
        SKILL_HIT = 11,
        EMPTY = 12,
        DODGE_HIT,
        IMMUNE_HIT,

        SKILL_CUT_IN_DEFAULT = 100
    }
    
    public interface IBattleAnimationController
    {
        void Initialize(object dataObject);

        IEnumerator ProcessBattleAction(IBattleAction battleAction);

        IEnumerator HandleAttackBattleAction(IBattleUnit actor, IBattleAction battleAction);

        IEnumerator HandleSkillBattleAction(IBattleUnit actor, IBattleAction battleAction);


        IEnumerator PlayAnimationSequence(IBattleUnit actor, List<IEffectAnimationData> effectAnimationData);

        IEnumerator PlayIndividualAnimation(IBattleUnit actor, IEffectAnimationData effectAnimationData);

        IEnumerator ProcessPostBattleEffects(IBattlePostBattleEffect[] postBattleEffects);

        /// <summary>
        /// Besides the returned enumerator, this method also takes a completion callback.
        /// </summary>
        IEnumerator ProcessSinglePostBattleEffect(IBattlePostBattleEffect postEffect, Action callback);

        GameObject GetVFXWithName(string vfxName);
    }
}
