/*
 * Drives the XP display of a small card: a level label, a progress bar and a floating level-up
 * text, while a nested BaseCardController handles the card's character. Awake stores the start and
 * end positions of the text and hides it. LevelUp then plays a one-second rise along that path and
 * the level-up sound. The injected localization service supplies the max-level label.
 */
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using DG.Tweening;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
    public class BaseCardXPController : MonoBehaviour
    {
        [Inject]
        private ILocalizationService _localizationService;
        #region local variables
        [SerializeField] protected ProgressBarController progressBarController;
        [SerializeField] protected Transform levelUpText;
        [SerializeField] protected Text levelText;
        [SerializeField] protected Card.BaseCardController cardController;
        [SerializeField] protected SmallBaseCardView cardView;

        private Vector3 initialLevelUpPosition;
        private Vector3 finalLevelUpPosition;

        private float levelUpDuration = 1f;
        #endregion

        #region Unity callbacks
        private void Awake()
        {
            // Both positions come from localPosition and are later applied as localPosition.
            initialLevelUpPosition = levelUpText.localPosition;
            finalLevelUpPosition = levelUpText.localPosition;
            // The text rises 190 units in local space; for example, a start at y 40 ends at y 230.
            finalLevelUpPosition.y += 190f;

            cardView.CancelFlipAnimation();
            levelUpText.gameObject.SetActive(false);
        }

        public ICharacter CharacterModel
        {
            get { return this.cardController.CharacterModel; }
        }
        #endregion

        #region interface methods
        public void SetLevel(int min, int max)
        {
            // Equal values mean max level: 3 and 10 show "3/10", while 10 and 10 show the
            // localized max-level text.
            if (min != max)
            {
                levelText.text = string.Format("{0}/{1}", min, max);
            }
            else
            {
                levelText.text = _localizationService.GetStringForKey("loc_ui_level_max");
            }
        }

        public void SetXp(float value)
        {
            progressBarController.SetProgress(value);
        }

        public void LevelUp()
        {
            levelUpText.gameObject.SetActive(true);
            // Resets the text to the start before each tween, so every level-up plays from the
            // same point.
            levelUpText.localPosition = initialLevelUpPosition;
            levelUpText.DOLocalMove(finalLevelUpPosition, levelUpDuration).OnComplete(() => 
            {
                // Hides the text once it reaches the end position.
                levelUpText.gameObject.SetActive(false);
            });
            
            AudioTriggerExtensions.PlaySfx(AudioTrigger.Card_level_up);
        }

        public void UpdateCharacter(ICharacter characterModel)
        {
            // Uses the typed overload on BaseCardController, so its new-character check and view
            // refresh apply.
            cardController.UpdateCharacter(characterModel);
        }
        #endregion
    }
}
