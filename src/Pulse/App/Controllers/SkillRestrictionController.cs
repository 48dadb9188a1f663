/*
 * Plays a short pop-out of the class icon and the affinity icon when a skill restriction matches
 * the defender. Awake records each icon's resting scale and position, sets the VFX pool return
 * time, and hides the object. Each call to AnimateSkillRestriction completes any running sequence
 * and puts the icons back at rest. It then shows only the matching icons, tweens them outward and
 * larger together, and holds for a linger time before the coroutine ends.
 */
using System.Collections;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers
{
    public class SkillRestrictionController : MonoBehaviour
    {
        public ILocalizationService LocalizationService { get; set; }

        public Vector3 classIconEffectOffset;
        public Vector3 affinityIconEffectOffset;

        public float classIconScaleMultiplier = 2.5f;
        public float affinityIconScaleMultiplier = 2f;

        public VFXController vfxController;

        [SerializeField] private SpriteChanger classIconSpriteChanger;

        private Transform classIconSpriteChangerTransform;
        /// <summary>
        /// These values are captured once in Awake and restored before every animation, so the
        /// offsets and multipliers always start from rest and never pile up.
        /// </summary>
        private Vector3 initialClassIconScale = Vector3.zero;
        private Vector3 initialClassIconPosition = Vector3.zero;

        [SerializeField] private AffinityGameObjectChanger affinityView;

        private Transform affinityViewTransform;
        private Vector3 initialAffinityViewScale = Vector3.zero;
        private Vector3 initialAffinityViewPosition = Vector3.zero;

        private Sequence currentSequence;

        private void Awake()
        {
            if (vfxController != null)
            {
                vfxController.timeToReturnToPool =
                    BattleAnimationTimes.Instance.TakeDamage_SkillRestrictionAnimationTotalDuration;
            }

            if (classIconSpriteChanger != null)
            {
                classIconSpriteChangerTransform = classIconSpriteChanger.transform;
                initialClassIconScale = classIconSpriteChangerTransform.localScale;
                initialClassIconPosition = classIconSpriteChangerTransform.localPosition;
            }

            if (affinityView != null)
            {
                affinityViewTransform = affinityView.transform;
                initialAffinityViewScale = affinityViewTransform.localScale;
                initialAffinityViewPosition = affinityViewTransform.localPosition;
            }

            // The object starts hidden, and the sequence's first callback shows it again when an
            // animation plays.
            gameObject.SetActive(false);
        }

        public IEnumerator AnimateSkillRestriction(CharacterConstants.Affinity restrictionAffinity,
            CharacterConstants.CardClass restrictionCardClass,
            CharacterConstants.Affinity defenderAffinity,
            CharacterConstants.CardClass defenderCardClass)
        {
            // A still-running sequence jumps to its end, so its tweens stop moving the transforms
            // before they are reset below.
            currentSequence?.Complete();

            ProcessGameObjectStates(restrictionAffinity, restrictionCardClass, defenderAffinity, defenderCardClass);

            // activeSelf reflects the show/hide choice just made, so an icon that does not
            // match gets no sprite update and no tween.
            if (classIconSpriteChanger != null && classIconSpriteChanger.gameObject.activeSelf)
            {
                // The class enum reaches the sprite changer as its name string.
                classIconSpriteChanger.UpdateView(restrictionCardClass.ToString());
            }

            if (affinityView != null && affinityView.gameObject.activeSelf)
            {
                affinityView.UpdateView(restrictionAffinity);
            }

            // The activation callback runs first, the class-icon move and scale run in parallel,
            // and the affinity tweens join that same step. The total length is the animation
            // duration plus the linger interval.
            currentSequence = DOTween.Sequence();
            currentSequence
                .AppendCallback(() => { gameObject.SetActive(true); });

            if (classIconSpriteChanger != null && classIconSpriteChanger.gameObject.activeSelf)
            {
                // Example: with a resting class-icon scale of 1 and the default multiplier of 2.5,
                // the icon grows to 2.5 while moving by classIconEffectOffset.
                currentSequence
                    .Append(classIconSpriteChangerTransform
                        .DOLocalMove(classIconSpriteChangerTransform.localPosition + classIconEffectOffset,
                            BattleAnimationTimes.Instance
                                .TakeDamage_SkillRestrictionAnimationDuration)
                        .SetEase(BattleAnimationTimes.Instance.TakeDamage_SkillRestrictionEase))
                    .Join(classIconSpriteChangerTransform
                        .DOScale(classIconSpriteChangerTransform.localScale * classIconScaleMultiplier,
                            BattleAnimationTimes.Instance
                                .TakeDamage_SkillRestrictionAnimationDuration)
                        .SetEase(BattleAnimationTimes.Instance.TakeDamage_SkillRestrictionEase));
            }

            if (affinityView != null && affinityView.gameObject.activeSelf)
            {
                // These tweens are joined rather than appended, so both icons move at once, and
                // when the class icon is hidden they start right after the activation callback.
                currentSequence
                    .Join(affinityViewTransform
                        .DOLocalMove(affinityViewTransform.localPosition + affinityIconEffectOffset,
                            BattleAnimationTimes.Instance
                                .TakeDamage_SkillRestrictionAnimationDuration)
                        .SetEase(BattleAnimationTimes.Instance
                            .TakeDamage_SkillRestrictionEase))
                    .Join(affinityViewTransform
                        .DOScale(affinityViewTransform.localScale * affinityIconScaleMultiplier,
                            BattleAnimationTimes.Instance
                                .TakeDamage_SkillRestrictionAnimationDuration)
                        .SetEase(BattleAnimationTimes.Instance.TakeDamage_SkillRestrictionEase));
            }

            currentSequence
                .AppendInterval(
                    BattleAnimationTimes.Instance
                        .TakeDamage_SkillRestrictionLingerDuration);

            currentSequence.Play();

            // The coroutine ends only once the whole sequence, linger included, has finished or a
            // later call has completed it.
            yield return currentSequence.WaitForCompletion();
        }

        private void ProcessGameObjectStates(CharacterConstants.Affinity restrictionAffinity,
            CharacterConstants.CardClass restrictionCardClass,
            CharacterConstants.Affinity defenderAffinity,
            CharacterConstants.CardClass defenderCardClass)
        {
            // The reset happens before visibility is chosen, so an icon that was hidden last time
            // still starts from rest.
            affinityViewTransform.localScale = initialAffinityViewScale;
            affinityViewTransform.localPosition = initialAffinityViewPosition;

            classIconSpriteChangerTransform.localScale = initialClassIconScale;
            classIconSpriteChangerTransform.localPosition = initialClassIconPosition;

            if (affinityView != null)
            {
                affinityView.gameObject
                    .SetActive(ShouldShowAffinityRestriction(restrictionAffinity, defenderAffinity));
            }

            if (classIconSpriteChanger != null)
            {
                classIconSpriteChanger.gameObject
                    .SetActive(ShouldShowCardClassRestriction(restrictionCardClass, defenderCardClass));
            }
        }

        /// <summary>
        /// True only for an affinity other than None that equals the defender's, so two None values
        /// never match.
        /// </summary>
        private bool ShouldShowAffinityRestriction(CharacterConstants.Affinity restrictionAffinity,
            CharacterConstants.Affinity defenderAffinity)
        {
            return restrictionAffinity != CharacterConstants.Affinity.None && restrictionAffinity
                .Equals(defenderAffinity);
        }

        private bool ShouldShowCardClassRestriction(CharacterConstants.CardClass restrictionCardClass,
            CharacterConstants.CardClass defenderCardClass)
        {
            // None is excluded the same way for card classes.
            return restrictionCardClass != CharacterConstants.CardClass.None &&
                   restrictionCardClass.Equals(defenderCardClass);
        }
    }
}
