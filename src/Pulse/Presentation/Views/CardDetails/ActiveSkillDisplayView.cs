/*
 * Fills a skill details panel from an IActiveSkill: an icon chosen by skill strategy, the
 * localized name, a description built for the given level and character, a level ratio, and an
 * info button shown only when the skill has descriptors. UpdateView stores the skill so that a
 * later OnInfoButtonClicked can open a descriptors popup through the injected popup services.
 * Clicks that arrive before any UpdateView do nothing.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class ActiveSkillDisplayView : MonoBehaviour
    {
        [Inject] private IPopupRequestService _popupRequestService;
        [Inject] private IPopupService _popupService;

        [SerializeField] private ExtendedTextController activeSkillNameLabel;
        [SerializeField] private ExtendedTextController activeSkillDescLabel;
        [SerializeField] private RatioController levelLabel;
        [SerializeField] private SkillStrategyDynamicSpriteController iconController;
        [SerializeField] private GameObject skillDescriptorsInfoButton;

        /// <summary>
        /// Set only by UpdateView, and null until it runs.
        /// </summary>
        private IActiveSkill localActiveSkill;

        public void OnInfoButtonClicked()
        {
            // Ignores clicks made before UpdateView and clicks for skills without descriptors,
            // whose button UpdateView hides.
            if (localActiveSkill != null && localActiveSkill.HasDescriptors)
            {
                PopupRequestModel popupModel = _popupRequestService.GetActiveSkillDescriptorsPopupData(
                    "ActiveSkillDescriptorsPopup",
                    localActiveSkill.SkillDescriptorModels
                );
                _popupService.Push(popupModel, LoadingType.TimeBasedSpinnerOverlay);
            }
        }

        public void UpdateView(IActiveSkill activeSkill, long skillLevel, ICharacter character)
        {
            localActiveSkill = activeSkill;

            // Each serialized reference is optional, and any that is unset is simply skipped.
            if (iconController)
            {
                iconController.SetSkillStrategyDynamicSprite(activeSkill.SkillStrategy);
            }

            if (activeSkillNameLabel != null)
            {
                activeSkillNameLabel.Value = activeSkill.LocalizedName;
            }

            if (activeSkillDescLabel != null)
            {
                activeSkillDescLabel.Value =
                    activeSkill.GetLocalizedDescriptionWithLevelAndCharacter(skillLevel, character);
            }

            if (levelLabel != null)
            {
                // A level of -1 clears the label. Any other value, for example 3, is shown through
                // SetRatio as 3 against a fixed 5.
                if (skillLevel == -1)
                {
                    levelLabel.ClearText();
                }
                else
                {
                    levelLabel.SetRatio((int) skillLevel, 5);
                }
            }

            if (skillDescriptorsInfoButton != null)
            {
                // The info button shows or hides together with the same HasDescriptors check that
                // OnInfoButtonClicked uses.
                skillDescriptorsInfoButton.SetActive(activeSkill.HasDescriptors);
            }
        }
    }
}
