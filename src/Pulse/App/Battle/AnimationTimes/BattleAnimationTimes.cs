/*
 * Holds the tunable timings, easing curves and shake settings for battle presentation in one Unity
 * asset, and hands them out already scaled by a shared speed factor. Designers set the serialized
 * private fields in the Inspector, and gameplay code reads the matching public properties. Each
 * float or int property passes its raw value through GetFloatValue, which divides it by
 * SpeedMultiplier, so raising the multiplier shortens every scaled value at once and lowering it
 * below 1 stretches them. Ease settings and the entrance flag skip the scaling and are read as
 * stored. A single shared copy is reached through the static Instance property, which holds
 * whatever a caller last assigned.
 */
namespace BridaFen.Pulse.App.Battle.AnimationTimes
{
    using UnityEngine;

    /// <summary>
    /// CreateAssetMenu adds an entry to the editor's Assets &gt; Create menu so these settings can
    /// be saved as an asset file; the initializers below are only the starting values for a newly
    /// created asset, and a saved asset keeps its own serialized values.
    /// </summary>
    [CreateAssetMenu]
    public class BattleAnimationTimes : ScriptableObject
    {
        /// <summary>
        /// Backing store for Instance; it starts null and changes only through the Instance setter,
        /// so code reading timings must run after some caller has assigned it.
        /// </summary>
        private static BattleAnimationTimes instance;

        #region Default Duration Start

        /// <summary>
        /// Divisor for every scaled property below. The default of 1.5 means a fresh asset plays
        /// everything at two thirds of its listed length, for example 0.75 s becomes 0.5 s and 1.0
        /// s becomes about 0.667 s.
        /// </summary>
        [Header("Multiplier")]
        [SerializeField] private float _speedMultiplier = 1.5f;

        /// <summary>
        /// These common durations are private and not serialized, so they never appear in the
        /// Inspector and keep these literal values; only SpeedMultiplier changes what their
        /// properties return.
        /// </summary>
        private float common_Quarter_Second = 0.25f;
        private float common_Third_Second = 0.33f;
        private float common_Half_Second = 0.5f;
        private float common_One_Second = 1f;
        /// <summary>
        /// Read through Common_Two_Seconds this becomes 2 / 1.5 ≈ 1.33 s at the default multiplier,
        /// or 1 s with a multiplier of 2.
        /// </summary>
        private float common_Two_Seconds = 2f;

        #endregion Default Duration End

        #region Common Start
        
        /// <summary>
        /// Range(0, 2) only limits the Inspector slider for this field; nothing clamps it at
        /// runtime, and its property still divides it by SpeedMultiplier, so 0.5 reads as about
        /// 0.333 s by default.
        /// </summary>
        [SerializeField, Range(0, 2)] private float overlay_fade_duration = 0.5f;

        #endregion Common End

        #region Mulligan Start

        //CardEntraceAnimation
        [SerializeField, Header("Mulligan")] public bool ShowCardEntranceAnimation = true;

        /// <summary>
        /// Fade time for the mulligan popup; read through Mulligan_PopupFadeTime, 0.3 s plays as
        /// 0.2 s at the default multiplier.
        /// </summary>
        [SerializeField, Range(0, 2)] private float mulligan_PopupFadeTime = 0.3f;
        
        [SerializeField, Range(0, 2)] private float mulligan_CameraToMulliganPhasePosition_AnimationDuration = 0.25f;
        /// <summary>
        /// Ease fields are public and read directly by callers, never passed through GetFloatValue,
        /// so a speed change alters how long a tween runs but not the shape of its curve.
        /// </summary>
        [SerializeField] public DG.Tweening.Ease Mulligan_CameraToMulliganPhasePosition_Ease = DG.Tweening.Ease.Linear;

        /// <summary>
        /// Renaming a serialized field such as this one drops the value stored in existing assets
        /// unless FormerlySerializedAs keeps the old name; the property below reads it by its
        /// current name, so both must change together.
        /// </summary>
        [SerializeField, Range(0, 2)] private float mulliganBegin_WaitBettwenUnits_AnimationDuration = 1f;
        [SerializeField] public DG.Tweening.Ease MulliganBegin_WaitBettwenUnits_Ease = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 2)] private float mulliganBegin_UnitInToShowPositition_AnimationDuration = 1f;
        [SerializeField] public DG.Tweening.Ease MulliganBegin_UnitInToShowPositition_EaseType = DG.Tweening.Ease.Linear;

        /// <summary>
        /// A hold time between moving in and moving to the final spot; it has no paired ease field,
        /// only a length, and scales like the tween durations around it.
        /// </summary>
        [SerializeField, Range(0, 2)] private float mulliganBegin_UnitShow_Duration = 1f;

        [SerializeField, Range(0, 2)] private float mulliganBegin_UnitShowToFinalPosition_AnimationDuration = 1f;
        [SerializeField] public DG.Tweening.Ease MulliganBegin_UnitShowToFinalPosition_EaseType = DG.Tweening.Ease.Linear;

        /// <summary>
        /// This field carries no Range attribute, so the Inspector shows a plain number box with no
        /// 0 to 2 slider limit; its property scales it the same way, 0.5 becoming about 0.333 s.
        /// </summary>
        [SerializeField] private float mulliganBegin_UnitInToMulliganHand_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease MulliganBegin_UnitInToMulliganHand_EaseType = DG.Tweening.Ease.Linear;

        /// <summary>
        /// At 0.05 s this is the shortest mulligan timing; after division by the default 1.5 it
        /// plays in about 0.033 s.
        /// </summary>
        [SerializeField, Range(0, 2)] private float mulliganDiscard_UnitDiscardOffset_AnimationDuration = 0.05f;
        [SerializeField] public DG.Tweening.Ease MulliganDiscard_UnitDiscardOffset_EaseType = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 2)] private float mulliganDiscard_UnitOut_AnimationDuration = 0.25f;
        [SerializeField] public DG.Tweening.Ease MulliganDiscard_UnitOut_EaseType = DG.Tweening.Ease.Linear;

        /// <summary>
        /// WaitBefore and WaitAfter bracket the discard removal step; both scale, so 0.25 and 0.1
        /// become about 0.167 and 0.067 s at the default multiplier.
        /// </summary>
        [SerializeField, Range(0, 2)] private float mulliganDiscard_RemoveDiscardedCards_WaitBefore = 0.25f;

        [SerializeField, Range(0, 2)] private float mulliganDiscard_RemoveDiscardedCards_WaitAfter = 0.1f;

        /// <summary>
        /// Timing for a replacement unit entering the mulligan hand, kept separate from the opening
        /// deal so the two can be tuned apart.
        /// </summary>
        [SerializeField, Range(0, 2)] private float mulliganNewUnit_UnitInToMulliganHand_AnimationDuration = 0.25f;
        [SerializeField] public DG.Tweening.Ease mulliganNewUnit_UnitInToMulliganHand_EaseType = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 2)] private float mulliganEnd_UnitToHand_AnimationDuration = 0.25f;
        [SerializeField] public DG.Tweening.Ease MulliganEnd_UnitToHand_EaseType = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 2)] private float mulligan_MainMessage_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease Mulligan_MainMessage_EaseType = DG.Tweening.Ease.Linear;

        /// <summary>
        /// Duration of the speed change animation in the mulligan phase; it is itself divided by
        /// the current multiplier like every other value here.
        /// </summary>
        [SerializeField, Range(0, 2)] private float mulligan_SpeedChange_AnimationDuration = 0.2f;

        /// <summary>
        /// At 1.0 this wait shrinks to about 0.667 s by default, and to 0.5 s with a multiplier of
        /// 2.
        /// </summary>
        [SerializeField, Range(0, 2)] private float mulliganOverlay_Hide_WaitBefore = 1.0f;

        /// <summary>
        /// Enemy and player hands have separate waits before moving to the hand so they can be
        /// tuned independently, though both start at 0.25.
        /// </summary>
        [SerializeField, Range(0, 2)] private float mulliganEnemyHand_ToHand_WaitBefore = 0.25f;
        [SerializeField, Range(0, 2)] private float mulliganPlayerHand_ToHand_WaitBefore = 0.25f;

        [SerializeField, Range(0, 2)] private float mulliganEnemyHand_UnitFlip_Duration = 0.5f;
        [SerializeField] public DG.Tweening.Ease MulliganEnemyHand_UnitFlip_EaseType = DG.Tweening.Ease.Linear;

        /// <summary>
        /// The enemy hand switch has both a tween length here and a trailing wait just below; at
        /// defaults they add to 1 + 0.5 = 1.5 s raw, 1 s after scaling.
        /// </summary>
        [SerializeField, Range(0, 2)] private float mulliganEnemyHand_UnitSwitch_Duration = 1f;
        [SerializeField] public DG.Tweening.Ease MulliganEnemyHand_UnitSwitch_EaseType = DG.Tweening.Ease.Linear;
        [SerializeField, Range(0, 2)] private float mulliganEnemyHand_Switch_WaitAfter = 0.5f;

        [SerializeField, Range(0, 2)] private float mulliganEnemyHand_Flip_WaitAfter = 1f;

        [SerializeField, Range(0, 2)] private float mulliganButton_Show_WaitBefore = 0.5f;

        [SerializeField, Range(0, 2)] private float mulligan_PrepareForHandSelection_WaitAfter = 0.75f;
        /// <summary>
        /// Per-card gap rather than a total; its property returns 0.15 / 1.5 = 0.1 s for each gap
        /// at the default multiplier.
        /// </summary>
        [SerializeField, Range(0, 2)] private float mulligan_PrepareForHandSelection_WaitBetweenCards = 0.15f;

        [SerializeField, Range(0, 2)] private float mulligan_ReturnDiscardedCardsToPile_WaitAfter = 0.75f;

        [SerializeField, Range(0, 2)] private float mulliganHand_WaitAfter = 0.25f;
        /// <summary>
        /// Another per-card gap, for removing discarded cards, scaled the same way as the hand
        /// selection gap above.
        /// </summary>
        [SerializeField, Range(0, 2)] private float mulligan_RemoveDiscardedCards_WaitBetweenCards = 0.15f;
        [SerializeField, Range(0, 2)] private float mulligan_AddNewCards_WaitAfter = 0.25f;

        #endregion Mulligan End

        #region BattlePreparation Start

        #region BattlePreparation_Leader

        /// <summary>
        /// Leader waits before and after reaching the battle board; the Leader_ properties return
        /// each scaled independently.
        /// </summary>
        [SerializeField, Range(0, 2)] private float leader_ToBattleBoard_WaitBefore = 0.25f;

        [SerializeField, Range(0, 2)] private float leader_ToBattleBoard_WaitAfter = 0.25f;

        [SerializeField, Range(0, 2)] private float leader_ToShowPosition_AnimationDuration = 1f;
        /// <summary>
        /// The leader ease fields start with a lower-case letter but are public like the other Ease
        /// fields, and callers use them by these exact names.
        /// </summary>
        [SerializeField] public DG.Tweening.Ease leader_ToShowPosition_EaseType = DG.Tweening.Ease.Linear;

        /// <summary>
        /// Hold at the show position between the two leader moves; this one has no ease field.
        /// </summary>
        [SerializeField, Range(0, 2)] private float leader_Show_AnimationDuration = 1f;

        [SerializeField, Range(0, 2)] private float leader_ToHandPosition_AnimationDuration = 1f;
        [SerializeField] public DG.Tweening.Ease leader_ToHandPosition_EaseType = DG.Tweening.Ease.Linear;

        #endregion BattlePreparation_Leader

        #region BattlePreparation_PlayerSelect

        /// <summary>
        /// The Header attribute attaches to the next field declaration,
        /// playerSelection_Start_WaitBefore, so it labels that field in the Inspector despite the
        /// blank line between them.
        /// </summary>
        [Header("Player Selection")] 

        [SerializeField, Range(0, 2)] private float playerSelection_Start_WaitBefore = 0.25f;

        [SerializeField, Range(0, 2)] private float playerSelection_CameraToPlayerSelectionPhasePosition_AnimationDuration = 0.25f;
        [SerializeField] public DG.Tweening.Ease PlayerSelection_CameraToPlayerSelectionPhasePosition_Ease = DG.Tweening.Ease.Linear;

        #endregion BattlePreparation_PlayerSelect

        #region Battle_UnitInToBattleBoardPosition

        /// <summary>
        /// Each rarity tier has its own pair of durations, first into the pre-battle board spot and
        /// then onto the board; defaults rise with rarity from 0.1 to 0.3 s, giving about 0.067 to
        /// 0.2 s at the default multiplier.
        /// </summary>
        [SerializeField, Range(0, 2)] private float battleCommonHandUnit_ToPreBattleBoard_AnimationDuration = 0.1f;
        [SerializeField] public DG.Tweening.Ease BattleCommonHandUnit_ToPreBattleBoard_EaseType = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 2)] private float battleCommonHandUnit_ToBattleBoard_AnimationDuration = 0.1f;
        [SerializeField] public DG.Tweening.Ease BattleCommonHandUnit_ToBattleBoard_EaseType = DG.Tweening.Ease.Linear;

        /// <summary>
        /// Uncommon pair, 0.15 s each, read through the BattleUnCommonHandUnit_ properties.
        /// </summary>
        [SerializeField, Range(0, 2)] private float battleUnCommonHandUnit_ToPreBattleBoard_AnimationDuration = 0.15f;
        [SerializeField] public DG.Tweening.Ease BattleUnCommonHandUnit_ToPreBattleBoard_EaseType = DG.Tweening.Ease.Linear;
        [SerializeField, Range(0, 2)] private float battleUnCommonHandUnit_ToBattleBoard_AnimationDuration = 0.15f;
        [SerializeField] public DG.Tweening.Ease BattleUnCommonHandUnit_ToBattleBoard_EaseType = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 2)] private float battleRareHandUnit_ToPreBattleBoard_AnimationDuration = 0.2f;
        [SerializeField] public DG.Tweening.Ease BattleRareHandUnit_ToPreBattleBoard_EaseType = DG.Tweening.Ease.Linear;
        [SerializeField, Range(0, 2)] private float battleRareHandUnit_ToBattleBoard_AnimationDuration = 0.2f;
        [SerializeField] public DG.Tweening.Ease BattleRareHandUnit_ToBattleBoard_EaseType = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 2)] private float battleEpicHandUnit_ToPreBattleBoard_AnimationDuration = 0.25f;
        [SerializeField] public DG.Tweening.Ease BattleEpicHandUnit_ToPreBattleBoard_EaseType = DG.Tweening.Ease.Linear;
        [SerializeField, Range(0, 2)] private float battleEpicHandUnit_ToBattleBoard_AnimationDuration = 0.25f;
        [SerializeField] public DG.Tweening.Ease BattleEpicHandUnit_ToBattleBoard_EaseType = DG.Tweening.Ease.Linear;

        /// <summary>
        /// Legendary pair, the longest of the tiers at 0.3 s each, or 0.2 s after scaling.
        /// </summary>
        [SerializeField, Range(0, 2)] private float battleLegendaryHandUnit_ToPreBattleBoard_AnimationDuration = 0.3f;
        [SerializeField] public DG.Tweening.Ease BattleLegendaryHandUnit_ToPreBattleBoard_EaseType = DG.Tweening.Ease.Linear;
        [SerializeField, Range(0, 2)] private float battleLegendaryHandUnit_ToBattleBoard_AnimationDuration = 0.3f;
        [SerializeField] public DG.Tweening.Ease BattleLegendaryHandUnit_ToBattleBoard_EaseType = DG.Tweening.Ease.Linear;

        /// <summary>
        /// Two separate waits, one for when both sides move to the board and one for when only one
        /// side does; both default to 0.1 s.
        /// </summary>
        [SerializeField, Range(0, 2)] private float battle_PlayerAndEnemy_ToBattleBoard_WaitBefore = 0.1f;
        [SerializeField, Range(0, 2)] private float battle_PlayerOrEnemy_ToBattleBoard_WaitBefore = 0.1f;

        #endregion Battle_UnitInToBattleBoardPosition

        #endregion BattlePreparation End

        #region Battle Start

        /// <summary>
        /// This Header labels battle_CameraToBattleSlotPosition_AnimationDuration, the field that
        /// follows it.
        /// </summary>
        [Header("Battle")]

        [SerializeField, Range(0, 2)] private float battle_CameraToBattleSlotPosition_AnimationDuration = 0.25f;
        [SerializeField] public DG.Tweening.Ease Battle_CameraToBattleSlotPosition_Ease = DG.Tweening.Ease.Linear;

        #region Battle_WaveEffects

        /// <summary>
        /// ScaleUp, ShowOff and ScaleDown give three timings for one effect; the same triple recurs
        /// for leader skill, pure dominance, skill level-up and sudden death. At defaults they
        /// total 0.5 + 1.0 + 0.5 = 2 s raw, about 1.33 s after scaling.
        /// </summary>
        [SerializeField, Range(0, 2)] private float waveTransitionEffect_ScaleUp_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease WaveTransitionEffect_ScaleUp_Ease = DG.Tweening.Ease.Linear;

        /// <summary>
        /// ShowOff has no paired ease field; it is only a length, held between the scale-up and
        /// scale-down tweens.
        /// </summary>
        [SerializeField, Range(0, 2)] private float waveTransitionEffect_ShowOff_AnimationDuration = 1.0f;

        [SerializeField, Range(0, 2)] private float waveTransitionEffect_ScaleDown_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease WaveTransitionEffect_ScaleDown_Ease = DG.Tweening.Ease.Linear;

        #endregion Battle_WaveEffects

        #region Battle_LeaderSkillEffects

        /// <summary>
        /// Leader skill effect triple, same defaults and scaling as the wave transition set.
        /// </summary>
        [SerializeField, Range(0, 2)] private float leaderSkillEffect_ScaleUp_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease LeaderSkillEffect_ScaleUp_Ease = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 2)] private float leaderSkillEffect_ShowOff_AnimationDuration = 1.0f;

        [SerializeField, Range(0, 2)] private float leaderSkillEffect_ScaleDown_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease LeaderSkillEffect_ScaleDown_Ease = DG.Tweening.Ease.Linear;

        #endregion Battle_LeaderSkillEffects

        #region Battle_PureDominanceEffects

        /// <summary>
        /// Pure dominance effect triple; the shake values that follow belong to the same effect.
        /// </summary>
        [SerializeField, Range(0, 2)] private float pureDominanceEffect_ScaleUp_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease PureDominanceEffect_ScaleUp_Ease = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 2)] private float pureDominanceEffect_ShowOff_AnimationDuration = 1.0f;

        [SerializeField, Range(0, 2)] private float pureDominanceEffect_ScaleDown_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease PureDominanceEffect_ScaleDown_Ease = DG.Tweening.Ease.Linear;

        //Shake
        [SerializeField, Range(0, 2)] private float pureDominance_Shake_Duration = 0.3f;
        /// <summary>
        /// Strength, vibrato and randomness get wider Inspector ranges than the durations, yet
        /// their properties divide them by SpeedMultiplier just like times, so 3 reads as 2 by
        /// default.
        /// </summary>
        [SerializeField, Range(0, 20)] private float pureDominance_Shake_Strength = 3f;
        /// <summary>
        /// Stored as a float so it can be scaled, then truncated to int by
        /// PureDominance_Shake_Vibrato.
        /// </summary>
        [SerializeField, Range(0, 40)] private float pureDominance_Shake_Vibrato = 10f;
        /// <summary>
        /// Randomness of 45 reads as 30 after division by the default 1.5, since this property
        /// scales too even though it is not a time.
        /// </summary>
        [SerializeField, Range(0, 180)] private float pureDominance_Shake_Randomness = 45f;

        #endregion Battle_PureDominanceEffects

        #region Battle_AttackAnimations

        /// <summary>
        /// Wait before an attack animation starts; 0.5 plays as about 0.333 s by default.
        /// </summary>
        [SerializeField, Range(0, 2)] private float playingAttackAnimation_WaitBefore = 0.5f;

        #region Battle_AttackAnimationBySkillType

        /// <summary>
        /// Duration of the unit scale tween, paired with UnitScale_EaseType just below.
        /// </summary>
        [SerializeField, Range(0, 2)] private float unitScale_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease UnitScale_EaseType = DG.Tweening.Ease.Linear;

        /// <summary>
        /// Gap between particles and the damage step; at defaults 0.25 / 1.5 ≈ 0.167 s.
        /// </summary>
        [SerializeField, Range(0, 2)] private float attacking_waitBetweenParticlesAndTakeDamage = 0.25f;

        [SerializeField, Range(0, 2)] private float attacking_waitAfterFail = 1.0f;

        [SerializeField, Range(0, 2)] private float attacking_waitAfterBuff = 1.0f;

        [SerializeField, Range(0, 2)] private float attacking_waitWaitBeforeMagicDamageShield = 0.3f;
        /// <summary>
        /// The Inspector range for this wait goes up to 5 rather than 2.
        /// </summary>
        [SerializeField, Range(0, 5)] private float attacking_waitAfterEffect = 1f;

        [SerializeField, Range(0, 2)] private float attacking_waitAfterNoDamage = 0.5f;

        /// <summary>
        /// Dodge and miss outcomes each have their own timings; the two 0.7 waits play as about
        /// 0.467 s by default.
        /// </summary>
        [SerializeField, Range(0, 2)] private float attacking_waitBetweenDodgeAndAttack = 0.2f;
        [SerializeField, Range(0, 2)] private float attacking_waitBetweenAttackAndDodgeLabel = 0.1f;
        [SerializeField, Range(0, 2)] private float attacking_waitAfterDodge = 0.7f;
        [SerializeField, Range(0, 2)] private float attacking_waitAfterMiss = 0.7f;

        [SerializeField, Range(0, 2)] private float skillCutIn_waitAfter = 0.5f;
        /// <summary>
        /// Overlap wait with a 0 to 5 Inspector range; 0.2 reads as about 0.133 s.
        /// </summary>
        [SerializeField, Range(0, 5)] private float attacking_waitWhenOverlap = 0.2f;

        #endregion Battle_AttackAnimationBySkillType

        #endregion Battle_AttackAnimations

        #region Battle_SkillAppearanceAnimations

        /// <summary>
        /// Cut-in move out and move in have different defaults, 0.5 and 0.33, giving about 0.333
        /// and 0.22 s after scaling.
        /// </summary>
        [SerializeField, Range(0, 2)] private float skillCutin_MoveUnitOut_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease SkillCutin_MoveUnitOut_Ease = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 2)] private float skillCutin_MoveUnitIn_AnimationDuration = 0.33f;
        [SerializeField] public DG.Tweening.Ease SkillCutin_MoveUnitIn_Ease = DG.Tweening.Ease.Linear;

        /// <summary>
        /// Stay and Special allow up to 4 s in the Inspector, wider than the neighbouring cut-in
        /// moves.
        /// </summary>
        [SerializeField, Range(0, 4)] private float skillCutin_Stay_AnimationDuration = 0.7f;
        [SerializeField, Range(0, 4)] private float skillCutin_Special_AnimationDuration = 0.35f;

        /// <summary>
        /// Duration of the skill increase tween, paired with SkillIncrease_EaseType.
        /// </summary>
        [SerializeField, Range(0, 2)] private float skillIncrease_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease SkillIncrease_EaseType = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 2)] private float skillLevelUp_ScaleUp_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease SkillLevelUp_ScaleUp_Ease = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 2)] private float skillLevelUp_ShowOff_AnimationDuration = 1.0f;

        [SerializeField, Range(0, 2)] private float skillLevelUp_ScaleDown_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease SkillLevelUp_ScaleDown_Ease = DG.Tweening.Ease.Linear;

        /// <summary>
        /// Mulligan result timings sit in this region but are exposed and scaled the same way as
        /// all other values.
        /// </summary>
        [SerializeField, Range(0, 2)] private float mulliganResult_FadeIn_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease MulliganResult_FadeIn_Ease = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 2)] private float mulliganResult_ShowOff_AnimationDuration = 1.0f;

        /// <summary>
        /// Escalating SP has a fade-in and a show-off, with no scale-down step.
        /// </summary>
        [SerializeField, Range(0, 2)] private float escalatingSP_FadeIn_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease EscalatingSP_FadeIn_Ease = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 2)] private float escalatingSP_ShowOff_AnimationDuration = 1.0f;

        /// <summary>
        /// Sudden death uses the full scale-up, show-off, scale-down triple.
        /// </summary>
        [SerializeField, Range(0, 2)] private float suddenDeath_ScaleUp_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease SuddenDeath_ScaleUp_Ease = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 2)] private float suddenDeath_ShowOff_AnimationDuration = 1.0f;

        [SerializeField, Range(0, 2)] private float suddenDeath_ScaleDown_AnimationDuration = 0.5f;
        [SerializeField] public DG.Tweening.Ease SuddenDeath_ScaleDown_Ease = DG.Tweening.Ease.Linear;

        #endregion Battle_SkillAppearanceAnimations
        
        #region Battle_PortraitToFaceTransition

        /// <summary>
        /// Shake length used with the portrait and face transition timings grouped in this region.
        /// </summary>
        [SerializeField, Range(0, 2)] private float shake_AnimationDuration = 0.35f;
        /// <summary>
        /// This pair has no Range attribute, so any float can be typed;
        /// portraitToFace_AnimationDuration is read through PortraitToFaceTransitionDuration, whose
        /// name differs from the field.
        /// </summary>
        [SerializeField] private float portraitToFace_AnimationDuration = 0.5f;
        [SerializeField] private float faceToPortrait_AnimationDuration = 0.5f;

        #endregion Battle_PortraitToFaceTransition

        #region Battle_TakeDamageAnimation

        /// <summary>
        /// Base duration of the take-damage animation, 0.35 s raw.
        /// </summary>
        [SerializeField, Range(0, 2)] private float takeDamage_Duration = 0.35f;
        /// <summary>
        /// Range(0, 1) for the hp label timings; 0.5 and 0.45 become about 0.333 and 0.3 s at the
        /// default multiplier.
        /// </summary>
        [SerializeField, Range(0, 1)] private float takeDamage_WaitBeforeHpLabel = 0.5f;
        [SerializeField, Range(0, 1)] private float takeDamage_hpLabelDuration = 0.45f;

        //SkillRestriction
        [SerializeField, Range(0, 2)] private float takeDamage_SkillRestrictionLingerDuration = 0.3f;
        /// <summary>
        /// Animation and linger values are also summed into
        /// TakeDamage_SkillRestrictionAnimationTotalDuration.
        /// </summary>
        [SerializeField, Range(0, 2)] private float takeDamage_SkillRestrictionAnimationDuration = 0.6f;
        /// <summary>
        /// A standalone value, not derived from the two above; changing linger or animation time
        /// leaves this one unchanged.
        /// </summary>
        [SerializeField, Range(0, 2)] private float takeDamage_SkillRestrictionMomentTotalDuration = 0.6f;

        /// <summary>
        /// Private unlike the other eases and exposed only through a get-only property, so callers
        /// cannot change it at runtime; it defaults to OutExpo rather than Linear.
        /// </summary>
        [SerializeField]
        private DG.Tweening.Ease takeDamage_SkillRestrictionEase = DG.Tweening.Ease.OutExpo;

        //Shake
        [SerializeField, Range(0, 2)]
        private float takeDamage_Shake_Duration = 0.3f;

        /// <summary>
        /// Scaled like a duration, so 5 reads as about 3.33 through TakeDamage_MaxBrunt at the
        /// default multiplier.
        /// </summary>
        [SerializeField, Range(0, 20)] private float takeDamage_MaxBrunt = 5;
        /// <summary>
        /// 20 / 1.5 = 13.33, which TakeDamage_Shake_Vibrato truncates to 13.
        /// </summary>
        [SerializeField, Range(0, 40)] private float takeDamage_Shake_Vibrato = 20;
        [SerializeField, Range(0, 180)] private float takeDamage_Shake_Randomness = 45;

        //Shake Critical Damage
        [SerializeField, Range(0, 2)] private float critical_Shake_Duration = 0.3f;
        /// <summary>
        /// Separate shake settings for critical hits, with the same ranges and scaling as the pure
        /// dominance shake.
        /// </summary>
        [SerializeField, Range(0, 20)] private float critical_Shake_MaxStrength = 3f;
        [SerializeField, Range(0, 40)] private float critical_Shake_Vibrato = 10f;
        [SerializeField, Range(0, 180)] private float critical_Shake_Randomness = 45f;

        #endregion Battle_TakeDamageAnimation

        #endregion Battle End

        #region Battle_RoundEnd Start

        /// <summary>
        /// Labels battleBoardUnit_ToHand_AnimationDuration, the next field declared.
        /// </summary>
        [Header("Round End")]

        [SerializeField, Range(0, 2)] private float battleBoardUnit_ToHand_AnimationDuration = 0.25f;
        [SerializeField] public DG.Tweening.Ease battleBoardUnit_ToHand_EaseType = DG.Tweening.Ease.Linear;

        /// <summary>
        /// Wait after the round end sequence; 0.25 plays as about 0.167 s.
        /// </summary>
        [SerializeField, Range(0, 2)] private float roundEnd_AfterSequenceWithTeam_AnimationDuration = 0.25f;

        #endregion Battle_RoundEnd_End

        #region Pile Start

        /// <summary>
        /// Labels pile_Shuffle_WaitBefore, the next field declared.
        /// </summary>
        [Header("Pile")]

        [SerializeField, Range(0, 2)] private float pile_Shuffle_WaitBefore = 0.75f;

        /// <summary>
        /// Pile expand and show both default to 0.5 s, about 0.333 s each after scaling.
        /// </summary>
        [SerializeField, Range(0, 2)] private float pile_Expand_AnimationDuration = 0.5f;

        [SerializeField, Range(0, 2)] private float pile_Show_AnimationDuration = 0.5f;

        #endregion Pile End

        #region CaptureLegendary Start

        /// <summary>
        /// Labels capture_WaitInInitialPosition_Duration; the capture values allow up to 4 s in the
        /// Inspector.
        /// </summary>
        [Header("Capture")]

        [SerializeField, Range(0, 4)] private float capture_WaitInInitialPosition_Duration = 0.5f;
        /// <summary>
        /// The two longest capture waits; 2 and 2.5 play as about 1.33 and 1.67 s at the default
        /// multiplier.
        /// </summary>
        [SerializeField, Range(0, 4)] private float capture_WaitInCenter_Duration = 2f;
        [SerializeField, Range(0, 4)] private float capture_WaitInCapturePosition_Duration = 2.5f;

        /// <summary>
        /// Move to centre, paired with capture_MoveToCenter_EaseType.
        /// </summary>
        [SerializeField, Range(0, 4)] private float capture_MoveToCenter_AnimationDuration = 1.0f;
        [SerializeField] public DG.Tweening.Ease capture_MoveToCenter_EaseType = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 4)] private float capture_MoveToCaptureInitialPosition_AnimationDuration = 1f;
        [SerializeField] public DG.Tweening.Ease capture_MoveToCaptureInitialPosition_EaseType = DG.Tweening.Ease.Linear;

        [SerializeField, Range(0, 4)] private float capture_MoveToCaptureFinalPosition_AnimationDuration = 1f;
        [SerializeField] public DG.Tweening.Ease capture_MoveToCaptureFinalPosition_EaseType = DG.Tweening.Ease.Linear;

        /// <summary>
        /// Delay and duration of the capture camera shake are both scaled, so at defaults the shake
        /// starts after about 0.667 s and lasts about 0.667 s.
        /// </summary>
        [SerializeField, Range(0, 4)] private float capture_ShakeCamera_AnimationDelay = 1f;
        [SerializeField, Range(0, 4)] private float capture_ShakeCamera_AnimationDuration = 1.0f;

        #endregion CaptureLegendary End

        /// <summary>
        /// A private constructor stops other classes from writing new BattleAnimationTimes();
        /// instances come from Unity loading or creating the asset.
        /// </summary>
        private BattleAnimationTimes()
        {
        }

        /// <summary>
        /// Static access to the shared settings; reads return null until a caller assigns an asset
        /// through the setter.
        /// </summary>
        public static BattleAnimationTimes Instance
        {
            get
            {
                // Returns the stored reference as it is; no loading or creation happens here.
                return instance;
            }
            // Any caller can replace the shared copy, and later reads of every timing go through
            // whichever asset was set last.
            set => instance = value;
        }
        
        /// <summary>
        /// Global speed factor applied by GetFloatValue on every read, so changing it takes effect
        /// for the next property read without touching the stored fields.
        /// </summary>
        public float SpeedMultiplier
        {
            get => _speedMultiplier;
            set
            {
                var newValue = value;
                // Zero or a negative value would make GetFloatValue divide by zero or flip every
                // time negative, so both fall back to 1, normal speed. Setting -2 stores 1;
                // setting 0.5 stores 0.5 and doubles all times.
                if (newValue <= 0f)
                {
                    newValue = 1f;
                }

                // Only assignments through this setter are checked; the Inspector writes
                // _speedMultiplier directly.
                _speedMultiplier = newValue;
            }
        }

        #region Default Duration Start
        /// <summary>
        /// Fixed common durations scaled on read: 0.25 gives about 0.167 s, 0.5 gives about 0.333 s
        /// at the default multiplier.
        /// </summary>
        public float Common_Quarter_Second => GetFloatValue(common_Quarter_Second);
        public float Common_Third_Second => GetFloatValue(common_Third_Second);
        public float Common_Half_Second => GetFloatValue(common_Half_Second);   
        public float Common_One_Second => GetFloatValue(common_One_Second);       
        public float Common_Two_Seconds => GetFloatValue(common_Two_Seconds);          
        #endregion Default Duration End

        public float Overlay_fade_duration => GetFloatValue(overlay_fade_duration);

        #region Mulligan Start

        /// <summary>
        /// Like every float property below, this computes its result on each read instead of
        /// caching it, so a speed change applies at once.
        /// </summary>
        public float Mulligan_PopupFadeTime => GetFloatValue(mulligan_PopupFadeTime);

        public float Mulligan_CameraToMulliganPhasePosition_AnimationDuration
            => GetFloatValue(mulligan_CameraToMulliganPhasePosition_AnimationDuration);

        /// <summary>
        /// Returns 1 / SpeedMultiplier with the default raw value, for example 0.5 s at a
        /// multiplier of 2.
        /// </summary>
        public float MulliganBegin_WaitBettwenUnits_AnimationDuration =>
            GetFloatValue(mulliganBegin_WaitBettwenUnits_AnimationDuration);

        public float MulliganBegin_UnitInToShowPositition_AnimationDuration
            => GetFloatValue(mulliganBegin_UnitInToShowPositition_AnimationDuration);

        public float MulliganBegin_UnitShow_Duration => GetFloatValue(mulliganBegin_UnitShow_Duration);

        public float MulliganBegin_UnitShowToFinalPosition_AnimationDuration
            => GetFloatValue(mulliganBegin_UnitShowToFinalPosition_AnimationDuration);

        public float MulliganBegin_UnitInToMulliganHand_AnimationDuration =>
            GetFloatValue(mulliganBegin_UnitInToMulliganHand_AnimationDuration);

        public float MulliganDiscard_UnitDiscardOffset_AnimationDuration =>
            GetFloatValue(mulliganDiscard_UnitDiscardOffset_AnimationDuration);

        /// <summary>
        /// 0.25 / 1.5 ≈ 0.167 s at the default multiplier.
        /// </summary>
        public float MulliganDiscard_UnitOut_AnimationDuration => GetFloatValue(mulliganDiscard_UnitOut_AnimationDuration);

        public float MulliganDiscard_RemoveDiscardedCards_WaitBefore =>
            GetFloatValue(mulliganDiscard_RemoveDiscardedCards_WaitBefore);

        public float MulliganDiscard_RemoveDiscardedCards_WaitAfter =>
            GetFloatValue(mulliganDiscard_RemoveDiscardedCards_WaitAfter);

        public float MulliganNewUnit_UnitInToMulliganHand_AnimationDuration =>
            GetFloatValue(mulliganNewUnit_UnitInToMulliganHand_AnimationDuration);

        public float MulliganEnd_UnitToHand_AnimationDuration => GetFloatValue(mulliganEnd_UnitToHand_AnimationDuration);

        public float Mulligan_MainMessage_AnimationDuration => GetFloatValue(mulligan_MainMessage_AnimationDuration);

        public float Mulligan_SpeedChange_AnimationDuration => GetFloatValue(mulligan_SpeedChange_AnimationDuration);

        /// <summary>
        /// Returns about 0.667 s at the default multiplier from the raw 1.0.
        /// </summary>
        public float MulliganOverlay_Hide_WaitBefore => GetFloatValue(mulliganOverlay_Hide_WaitBefore);

        public float MulliganEnemyHand_ToHand_WaitBefore => GetFloatValue(mulliganEnemyHand_ToHand_WaitBefore);
        public float MulliganPlayerHand_ToHand_WaitBefore => GetFloatValue(mulliganPlayerHand_ToHand_WaitBefore);

        public float MulliganEnemyHand_UnitFlip_Duration => GetFloatValue(mulliganEnemyHand_UnitFlip_Duration);
        public float MulliganEnemyHand_UnitSwitch_Duration => GetFloatValue(mulliganEnemyHand_UnitSwitch_Duration);

        public float MulliganEnemyHand_Switch_WaitAfter => GetFloatValue(mulliganEnemyHand_Switch_WaitAfter);

        public float MulliganEnemyHand_Flip_WaitAfter => GetFloatValue(mulliganEnemyHand_Flip_WaitAfter);

        public float MulliganButton_Show_WaitBefore => GetFloatValue(mulliganButton_Show_WaitBefore);

        /// <summary>
        /// 0.75 / 1.5 = 0.5 s at the default multiplier.
        /// </summary>
        public float Mulligan_PrepareForHandSelection_WaitAfter => GetFloatValue(mulligan_PrepareForHandSelection_WaitAfter);

        public float Mulligan_PrepareForHandSelection_WaitBetweenCards =>
            GetFloatValue(mulligan_PrepareForHandSelection_WaitBetweenCards);

        public float Mulligan_ReturnDiscardedCardsToPile_WaitAfter =>
            GetFloatValue(mulligan_ReturnDiscardedCardsToPile_WaitAfter);

        public float MulliganHand_WaitAfter => GetFloatValue(mulliganHand_WaitAfter);

        public float Mulligan_RemoveDiscardedCards_WaitBetweenCards =>
            GetFloatValue(mulligan_RemoveDiscardedCards_WaitBetweenCards);

        /// <summary>
        /// Last of the mulligan reads; 0.25 becomes about 0.167 s.
        /// </summary>
        public float Mulligan_AddNewCards_WaitAfter => GetFloatValue(mulligan_AddNewCards_WaitAfter);

        #endregion Mulligan End

        #region BattlePreparation Start

        #region BattlePreparation_Leader

        /// <summary>
        /// The leader waits before and after reaching the battle board are read separately so each
        /// can differ.
        /// </summary>
        public float Leader_ToBattleBoard_WaitBefore => GetFloatValue(leader_ToBattleBoard_WaitBefore);

        public float Leader_ToBattleBoard_WaitAfter => GetFloatValue(leader_ToBattleBoard_WaitAfter);

        public float Leader_ToShowPosition_AnimationDuration => GetFloatValue(leader_ToShowPosition_AnimationDuration);

        public float Leader_Show_AnimationDuration => GetFloatValue(leader_Show_AnimationDuration);

        public float Leader_ToHandPosition_AnimationDuration => GetFloatValue(leader_ToHandPosition_AnimationDuration);

        #endregion BattlePreparation_Leader

        #region BattlePreparation_PlayerSelect

        /// <summary>
        /// 0.25 / 1.5 ≈ 0.167 s before player selection starts.
        /// </summary>
        public float PlayerSelection_Start_WaitBefore => GetFloatValue(playerSelection_Start_WaitBefore); 

        public float PlayerSelection_CameraToPlayerSelectionPhasePosition_AnimationDuration
            => GetFloatValue(playerSelection_CameraToPlayerSelectionPhasePosition_AnimationDuration);

        #endregion BattlePreparation_PlayerSelect

        #region Battle_UnitInToBattleBoardPosition

        /// <summary>
        /// Common tier pre-board move: 0.1 / 1.5 ≈ 0.067 s by default.
        /// </summary>
        public float BattleCommonHandUnit_ToPreBattleBoard_AnimationDuration =>
            GetFloatValue(battleCommonHandUnit_ToPreBattleBoard_AnimationDuration);

        public float BattleCommonHandUnit_ToBattleBoard_AnimationDuration =>
            GetFloatValue(battleCommonHandUnit_ToBattleBoard_AnimationDuration);

        public float BattleUnCommonHandUnit_ToPreBattleBoard_AnimationDuration =>
            GetFloatValue(battleUnCommonHandUnit_ToPreBattleBoard_AnimationDuration);

        public float BattleUnCommonHandUnit_ToBattleBoard_AnimationDuration =>
            GetFloatValue(battleUnCommonHandUnit_ToBattleBoard_AnimationDuration);

        public float BattleRareHandUnit_ToPreBattleBoard_AnimationDuration =>
            GetFloatValue(battleRareHandUnit_ToPreBattleBoard_AnimationDuration);

        public float BattleRareHandUnit_ToBattleBoard_AnimationDuration =>
            GetFloatValue(battleRareHandUnit_ToBattleBoard_AnimationDuration);

        public float BattleEpicHandUnit_ToPreBattleBoard_AnimationDuration =>
            GetFloatValue(battleEpicHandUnit_ToPreBattleBoard_AnimationDuration);

        public float BattleEpicHandUnit_ToBattleBoard_AnimationDuration =>
            GetFloatValue(battleEpicHandUnit_ToBattleBoard_AnimationDuration);

        public float BattleLegendaryHandUnit_ToPreBattleBoard_AnimationDuration =>
            GetFloatValue(battleLegendaryHandUnit_ToPreBattleBoard_AnimationDuration);

        public float BattleLegendaryHandUnit_ToBattleBoard_AnimationDuration =>
            GetFloatValue(battleLegendaryHandUnit_ToBattleBoard_AnimationDuration);

        /// <summary>
        /// Both waits divide 0.1 by the multiplier, about 0.067 s each by default.
        /// </summary>
        public float Battle_PlayerAndEnemy_ToBattleBoard_WaitBefore => GetFloatValue(battle_PlayerAndEnemy_ToBattleBoard_WaitBefore);
        public float Battle_PlayerOrEnemy_ToBattleBoard_WaitBefore => GetFloatValue(battle_PlayerOrEnemy_ToBattleBoard_WaitBefore);

        #endregion Battle_UnitInToBattleBoardPosition

        #endregion BattlePreparation End

        #region Battle Start

        /// <summary>
        /// Camera move to the battle slot, 0.25 raw, about 0.167 s scaled.
        /// </summary>
        public float Battle_CameraToBattleSlotPosition_AnimationDuration =>
            GetFloatValue(battle_CameraToBattleSlotPosition_AnimationDuration);

        #region Battle_WaveEffects

        /// <summary>
        /// Scale-up of the wave transition: 0.5 / 1.5 ≈ 0.333 s.
        /// </summary>
        public float WaveTransitionEffect_ScaleUp_AnimationDuration =>
            GetFloatValue(waveTransitionEffect_ScaleUp_AnimationDuration);

        public float WaveTransitionEffect_ShowOff_AnimationDuration =>
            GetFloatValue(waveTransitionEffect_ShowOff_AnimationDuration);

        public float WaveTransitionEffect_ScaleDown_AnimationDuration =>
            GetFloatValue(waveTransitionEffect_ScaleDown_AnimationDuration);

        #endregion Battle_WaveEffects

        #region Battle_LeaderSkillEffects

        /// <summary>
        /// Same arithmetic as the wave transition triple, since the defaults match.
        /// </summary>
        public float LeaderSkillEffect_ScaleUp_AnimationDuration =>
            GetFloatValue(leaderSkillEffect_ScaleUp_AnimationDuration);

        public float LeaderSkillEffect_ShowOff_AnimationDuration =>
            GetFloatValue(leaderSkillEffect_ShowOff_AnimationDuration);

        public float LeaderSkillEffect_ScaleDown_AnimationDuration =>
            GetFloatValue(leaderSkillEffect_ScaleDown_AnimationDuration);

        #endregion Battle_LeaderSkillEffects

        #region Battle_PureDominanceEffects

        /// <summary>
        /// Pure dominance scale-up, about 0.333 s by default.
        /// </summary>
        public float PureDominanceEffect_ScaleUp_AnimationDuration => GetFloatValue(pureDominanceEffect_ScaleUp_AnimationDuration);

        public float PureDominanceEffect_ShowOff_AnimationDuration =>
            GetFloatValue(pureDominanceEffect_ShowOff_AnimationDuration);

        public float PureDominanceEffect_ScaleDown_AnimationDuration =>
            GetFloatValue(pureDominanceEffect_ScaleDown_AnimationDuration);

        /// Shake
        public float PureDominance_Shake_Duration => GetFloatValue(pureDominance_Shake_Duration);
        /// <summary>
        /// Strength passes through GetFloatValue like the durations, so a faster speed also gives a
        /// weaker shake.
        /// </summary>
        public float PureDominance_Shake_Strength => GetFloatValue(pureDominance_Shake_Strength);
        /// <summary>
        /// The cast truncates toward zero after scaling: 10 / 1.5 = 6.67 gives 6, and with any
        /// multiplier above 10 the result is 0.
        /// </summary>
        public int PureDominance_Shake_Vibrato => (int)GetFloatValue(pureDominance_Shake_Vibrato);
        /// <summary>
        /// 45 / 1.5 = 30 at the default multiplier.
        /// </summary>
        public float PureDominance_Shake_Randomness => GetFloatValue(pureDominance_Shake_Randomness);

        #endregion Battle_PureDominanceEffects

        #region Battle_AttackAnimations

        /// <summary>
        /// Wait before the attack animation, about 0.333 s by default.
        /// </summary>
        public float PlayingAttackAnimation_WaitBefore => GetFloatValue(playingAttackAnimation_WaitBefore);

        #region Battle_AttackAnimationBySkillType

        public float UnitScale_AnimationDuration => GetFloatValue(unitScale_AnimationDuration);

        /// <summary>
        /// 0.25 / 1.5 ≈ 0.167 s between particles and damage.
        /// </summary>
        public float Attacking_waitBetweenParticlesAndTakeDamage => GetFloatValue(attacking_waitBetweenParticlesAndTakeDamage);

        public float Attacking_waitAfterFail => GetFloatValue(attacking_waitAfterFail);

        public float Attacking_waitAfterBuff => GetFloatValue(attacking_waitAfterBuff);

        public float Attacking_waitWaitBeforeMagicDamageShield =>
            GetFloatValue(attacking_waitWaitBeforeMagicDamageShield);

        /// <summary>
        /// Reads a field whose Inspector range goes to 5; 1 becomes about 0.667 s.
        /// </summary>
        public float Attacking_waitAfterEffect => GetFloatValue(attacking_waitAfterEffect);

        public float Attacking_waitAfterNoDamage => GetFloatValue(attacking_waitAfterNoDamage);

        /// <summary>
        /// The dodge and attack gap of 0.2 and the label gap of 0.1 become about 0.133 and 0.067 s.
        /// </summary>
        public float Attacking_waitBetweenDodgeAndAttack => GetFloatValue(attacking_waitBetweenDodgeAndAttack);
        public float Attacking_waitBetweenAttackAndDodgeLabel => GetFloatValue(attacking_waitBetweenAttackAndDodgeLabel);
        public float Attacking_waitAfterDodge => GetFloatValue(attacking_waitAfterDodge);
        public float Attacking_waitAfterMiss => GetFloatValue(attacking_waitAfterMiss);

        /// <summary>
        /// 0.5 / 1.5 ≈ 0.333 s after a skill cut-in.
        /// </summary>
        public float SkillCutIn_waitAfter => GetFloatValue(skillCutIn_waitAfter);
        public float Attacking_waitWhenOverlap => GetFloatValue(attacking_waitWhenOverlap);

        #endregion Battle_AttackAnimationBySkillType

        #endregion Battle_AttackAnimations

        #region Battle_SkillAppearanceAnimations

        /// <summary>
        /// Cut-in move out, about 0.333 s by default.
        /// </summary>
        public float SkillCutin_MoveUnitOut_AnimationDuration =>
            GetFloatValue(skillCutin_MoveUnitOut_AnimationDuration);

        public float SkillCutin_MoveUnitIn_AnimationDuration => GetFloatValue(skillCutin_MoveUnitIn_AnimationDuration);

        /// <summary>
        /// Stay 0.7 gives about 0.467 s; Special 0.35 gives about 0.233 s.
        /// </summary>
        public float SkillCutin_Stay_AnimationDuration => GetFloatValue(skillCutin_Stay_AnimationDuration);
        public float SkillCutin_Special_AnimationDuration => GetFloatValue(skillCutin_Special_AnimationDuration);

        public float SkillIncrease_AnimationDuration => GetFloatValue(skillIncrease_AnimationDuration);

        /// <summary>
        /// Level-up triple follows the same 0.5, 1.0, 0.5 pattern as the other effect triples.
        /// </summary>
        public float SkillLevelUp_ScaleUp_AnimationDuration => GetFloatValue(skillLevelUp_ScaleUp_AnimationDuration);

        public float SkillLevelUp_ShowOff_AnimationDuration => GetFloatValue(skillLevelUp_ShowOff_AnimationDuration);

        public float SkillLevelUp_ScaleDown_AnimationDuration => GetFloatValue(skillLevelUp_ScaleDown_AnimationDuration);

        /// <summary>
        /// Mulligan result fade-in, 0.5 raw, about 0.333 s scaled.
        /// </summary>
        public float MulliganResult_FadeIn_AnimationDuration => GetFloatValue(mulliganResult_FadeIn_AnimationDuration);

        public float MulliganResult_ShowOff_AnimationDuration => GetFloatValue(mulliganResult_ShowOff_AnimationDuration);

        public float EscalatingSP_FadeIn_AnimationDuration => GetFloatValue(escalatingSP_FadeIn_AnimationDuration);

        public float EscalatingSP_ShowOff_AnimationDuration => GetFloatValue(escalatingSP_ShowOff_AnimationDuration);

        /// <summary>
        /// Sudden death scale-up, about 0.333 s by default.
        /// </summary>
        public float SuddenDeath_ScaleUp_AnimationDuration => GetFloatValue(suddenDeath_ScaleUp_AnimationDuration);

        public float SuddenDeath_ShowOff_AnimationDuration => GetFloatValue(suddenDeath_ShowOff_AnimationDuration);

        public float SuddenDeath_ScaleDown_AnimationDuration => GetFloatValue(suddenDeath_ScaleDown_AnimationDuration);

        #endregion Battle_SkillAppearanceAnimations
        
        #region Battle_PortraitToFaceTransition

        /// <summary>
        /// Shake length 0.35 becomes about 0.233 s.
        /// </summary>
        public float Shake_AnimationDuration => GetFloatValue(shake_AnimationDuration);
        /// <summary>
        /// Property name differs from the field it reads, portraitToFace_AnimationDuration.
        /// </summary>
        public float PortraitToFaceTransitionDuration => GetFloatValue(portraitToFace_AnimationDuration);
        public float FaceToPortrait_AnimationDuration => GetFloatValue(faceToPortrait_AnimationDuration);

        #endregion Battle_PortraitToFaceTransition

        #region Battle_TakeDamageAnimation
        
        /// <summary>
        /// Base take-damage duration, 0.35 / 1.5 ≈ 0.233 s.
        /// </summary>
        public float TakeDamage_Duration => GetFloatValue(takeDamage_Duration);

        /// <summary>
        /// Wait before the hp label, about 0.333 s by default.
        /// </summary>
        public float TakeDamage_WaitBeforeHpLabel => GetFloatValue(takeDamage_WaitBeforeHpLabel);

        public float TakeDamage_HpLabelDuration => GetFloatValue(takeDamage_hpLabelDuration);

        //SkillRestriction
        public float TakeDamage_SkillRestrictionLingerDuration => GetFloatValue(takeDamage_SkillRestrictionLingerDuration);
        /// <summary>
        /// Animation part alone, 0.6 / 1.5 = 0.4 s.
        /// </summary>
        public float TakeDamage_SkillRestrictionAnimationDuration => GetFloatValue(takeDamage_SkillRestrictionAnimationDuration);
        /// <summary>
        /// Sums the raw animation and linger values before scaling, which equals adding the two
        /// scaled properties: (0.6 + 0.3) / 1.5 = 0.6 s.
        /// </summary>
        public float TakeDamage_SkillRestrictionAnimationTotalDuration => GetFloatValue(takeDamage_SkillRestrictionAnimationDuration + takeDamage_SkillRestrictionLingerDuration);
        /// <summary>
        /// Reads its own field rather than deriving from the two values above; 0.6 raw gives 0.4 s.
        /// </summary>
        public float TakeDamage_SkillRestrictionMomentTotalDuration => GetFloatValue(takeDamage_SkillRestrictionMomentTotalDuration);
        /// <summary>
        /// Returned without scaling, as easing curves have no length to divide.
        /// </summary>
        public DG.Tweening.Ease TakeDamage_SkillRestrictionEase => takeDamage_SkillRestrictionEase;

        //Shake
        public float TakeDamage_Shake_Duration => GetFloatValue(takeDamage_Shake_Duration);
        /// <summary>
        /// 5 / 1.5 ≈ 3.33 at the default multiplier.
        /// </summary>
        public float TakeDamage_MaxBrunt => GetFloatValue(takeDamage_MaxBrunt);
        /// <summary>
        /// Truncated after scaling: 20 / 1.5 = 13.33 becomes 13.
        /// </summary>
        public int TakeDamage_Shake_Vibrato => (int)GetFloatValue(takeDamage_Shake_Vibrato);
        public float TakeDamage_Shake_Randomness => GetFloatValue(takeDamage_Shake_Randomness);

        //Shake
        public float Critical_Shake_Duration => GetFloatValue(critical_Shake_Duration);
        /// <summary>
        /// Critical strength 3 becomes 2 by default.
        /// </summary>
        public float Critical_Shake_MaxStrength => GetFloatValue(critical_Shake_MaxStrength);
        /// <summary>
        /// 10 / 1.5 = 6.67 truncates to 6, the same as the pure dominance vibrato.
        /// </summary>
        public int Critical_Shake_Vibrato => (int)GetFloatValue(critical_Shake_Vibrato);
        public float Critical_Shake_Randomness => GetFloatValue(critical_Shake_Randomness);

        #endregion Battle_TakeDamageAnimation

        #endregion Battle End

        #region Battle_RoundEnd Start

        /// <summary>
        /// Board unit back to hand, 0.25 raw, about 0.167 s.
        /// </summary>
        public float BattleBoardUnit_ToHand_AnimationDuration => GetFloatValue(battleBoardUnit_ToHand_AnimationDuration);

        /// <summary>
        /// 0.25 / 1.5 ≈ 0.167 s after the round end sequence.
        /// </summary>
        public float RoundEnd_AfterSequenceWithTeam_AnimationDuration
            => GetFloatValue(roundEnd_AfterSequenceWithTeam_AnimationDuration);

        #endregion Battle_RoundEnd End

        #region Pile Start

        /// <summary>
        /// Pile timings: the 0.75 shuffle wait becomes 0.5 s, the two 0.5 animations about 0.333 s
        /// each.
        /// </summary>
        public float Pile_Shuffle_WaitBefore => GetFloatValue(pile_Shuffle_WaitBefore);

        public float Pile_Expand_AnimationDuration => GetFloatValue(pile_Expand_AnimationDuration);

        public float Pile_Show_AnimationDuration => GetFloatValue(pile_Show_AnimationDuration);

        #endregion Pile End

        #region CaptureLegendary Start

        /// <summary>
        /// Capture waits at defaults: 0.5, 2 and 2.5 become about 0.333, 1.33 and 1.67 s.
        /// </summary>
        public float Capture_WaitInInitialPosition_Duration => GetFloatValue(capture_WaitInInitialPosition_Duration);
        public float Capture_WaitInCenter_Duration => GetFloatValue(capture_WaitInCenter_Duration);
        public float Capture_WaitInCapturePosition_Duration => GetFloatValue(capture_WaitInCapturePosition_Duration);

        public float Capture_MoveToCenter_AnimationDuration => GetFloatValue(capture_MoveToCenter_AnimationDuration);

        public float Capture_MoveToCaptureInitialPosition_AnimationDuration =>
            GetFloatValue(capture_MoveToCaptureInitialPosition_AnimationDuration);

        public float Capture_MoveToCaptureFinalPosition_AnimationDuration =>
            GetFloatValue(capture_MoveToCaptureFinalPosition_AnimationDuration);

        /// <summary>
        /// Delay and duration are read separately, so both shrink together when the multiplier
        /// rises.
        /// </summary>
        public float Capture_ShakeCamera_AnimationDelay => GetFloatValue(capture_ShakeCamera_AnimationDelay);
        public float Capture_ShakeCamera_AnimationDuration => GetFloatValue(capture_ShakeCamera_AnimationDuration);

        #endregion CaptureLegendary End

        /// <summary>
        /// Shared scaler behind every float and int property: divides the raw value by
        /// SpeedMultiplier, read fresh on each call. Example: 0.25 at multiplier 1.5 gives 0.1667;
        /// at 0.5 it gives 0.5.
        /// </summary>
        private float GetFloatValue(float value)
        {
            // Float division never throws; for values assigned in code the setter keeps the
            // divisor above zero.
            return value / SpeedMultiplier;
        }
    }
}
