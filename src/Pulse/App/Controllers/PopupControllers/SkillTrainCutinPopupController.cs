/*
 * Plays the cut-in shown after skill training. It first shows the character card and its skill at
 * the level it had before training. Then it spawns one essence animation per consumed copy, spaced
 * by a delay, and each animation's callback raises the displayed level by one. When the displayed
 * level reaches the profile's current active skill level, the completion effect turns on with a
 * level-up sound; any other step plays a training sound. Closing runs the request's close callback
 * before the base close.
 */
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Popups.SkillTrain;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class SkillTrainCutinPopupController : BasePopupController<SkillTrainCutinRequestData>
    {
        [SerializeField]
        private BaseCardController cardController;
        [SerializeField]
        private CardSkillDisplayView skillController;
        [SerializeField]
        private GameObject essenceAnimationCutinPrefab;
        [SerializeField]
        private Transform essenceAnimationParent;
        [SerializeField]
        private GameObject completionVFX;
        [SerializeField]
        private float delayBetweenAnimations = 0.5f;

        /// <summary>
        /// Displayed skill level. It starts below the profile's level and is raised once per
        /// finished essence animation; with level 4 and 3 copies it goes 1, 2, 3, 4.
        /// </summary>
        private int skillLevel;

        public override void Initialize()
        {
            ICharacterProfileStats profileStat = _modelData.CharacterProfile;
            cardController.UpdateCharacter(profileStat, false);

            // The profile already holds the trained level, so subtracting the copies used recovers
            // the starting level shown before any animation runs.
            skillLevel = profileStat.ActiveSkillLevel - _modelData.Copies;

            skillController.UpdateView(profileStat.ActiveSkill, null, profileStat, skillLevel,
                _modelData.CharacterProfile.SkillCounter);

            // Instantiates the essence animations based on the number of copies.
            if (essenceAnimationCutinPrefab != null)
            {
                // Without a prefab no animations run and the view stays at the pre-training level.
                StartCoroutine(InstantiateEssences());
            }
        }

        private IEnumerator InstantiateEssences()
        {
            for (int i = 0; i < _modelData.Copies; i++)
            {
                GameObject copy = Instantiate(essenceAnimationCutinPrefab);
                // The parent is set after instantiating, and the local scale and position are then
                // reset so each copy sits at the parent's origin at unit scale.
                copy.transform.SetParent(essenceAnimationParent);
                copy.transform.localScale = Vector3.one;
                copy.transform.localPosition = Vector3.zero;

                SkillTrainEssenceAnimationController controller =
                    copy.GetComponent<SkillTrainEssenceAnimationController>();

                // Each animation calls back when it finishes, so level steps follow animation
                // completion, not spawn time.
                controller.Initialize(IncreaseSkillCounter);

                // The wait also runs after the last spawn, which only delays the end of the
                // coroutine.
                yield return new WaitForSeconds(delayBetweenAnimations);
            }
        }

        private void IncreaseSkillCounter()
        {
            skillLevel++;

            skillController.UpdateView(
                _modelData.CharacterProfile.ActiveSkill,
                null,
                _modelData.CharacterProfile,
                skillLevel,
                _modelData.CharacterProfile.SkillCounter
            );

            // The final step plays the level-up sound only if a completion effect is assigned;
            // without one it plays the training sound like every other step.
            if (skillLevel == _modelData.CharacterProfile.ActiveSkillLevel && completionVFX != null)
            {
                completionVFX.SetActive(true);
                AudioTrigger.Skill_level_up.PlaySfx();
            }
            else
            {
                AudioTrigger.Spell_train_effect.PlaySfx();
            }
        }

        public override void Close()
        {
            if (_modelData.OnClose != null)
            {
                _modelData.OnClose();
            }

            base.Close();
        }
    }
}
