/*
 * Fills the pause menu's labels: a captured-cards count, a difficulty string, and an optional
 * class boost with an icon and a percentage. Each setter writes to widgets assigned in the
 * inspector, and most setters skip silently when their widget is not assigned.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Popups.PauseMenu
{
    public class PauseMenuPopupView : MonoBehaviour
    {
        #region Serialized Fileds

        [SerializeField]
        private NumberTextController capturedCountText;

        [SerializeField]
        private ExtendedTextController difficultyText;

        [SerializeField]
        private ClassRequirementIconView classBoostIcon;

        [SerializeField]
        private NumberTextController classBoostText;

        [SerializeField]
        private GameObject classBoostContainer;

        #endregion

        #region Public Methods

        public void SetCapturedCardsCount(int totalCaptures)
        {
            capturedCountText.Value = totalCaptures;
        }

        public void SetBoostClass(string classBoost, int percent)
        {
            // With no container assigned the whole method does nothing, so the icon and the
            // percent are not updated either.
            if (classBoostContainer != null)
            {
                // The container is shown for a known class and hidden for None.
                if (classBoost != CharacterConstants.CardClass.None.ToString())
                {
                    // The check compares classBoost with the enum name as a string. "None" hides
                    // the container, and any other value shows it, including one that names no
                    // class.
                    classBoostContainer.SetActive(true);
                    if (classBoostIcon != null)
                    {
                        classBoostIcon.UpdateView(classBoost);
                    }
                    if (classBoostText != null)
                    {
                        classBoostText.Percent = percent;
                    }
                }
                else
                {
                    classBoostContainer.SetActive(false);
                }
            }
        }

        public void SetDifficultyText(string difficulty)
        {
            if (difficultyText != null)
            {
                difficultyText.Value = difficulty;
            }
        }

        #endregion
    }
}
