/*
 * A map node view for a gamer stage that holds scene references to its labels, icons, state
 * objects and button, and starts invisible by zeroing its canvas group alpha in Awake. Show and
 * Hide work only through that alpha, leaving the group's interactable and raycast settings as they
 * are.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using DG.Tweening;
using Zenject;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Presentation.Views.Common;
using Domain = BridaFen.Pulse.Domain;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Presentation.Views.Maps
{
    public class StageMapNodeView : MapNodeView<IGamerStage>
    {
        public Text campaignText;
        public Text energyPriceText;
        public Image energyIcon;
        public GameObject stars;
        public GameObject nodeStateRoot;
        public GameObject node;
        public GameObject bossNode;
        public GameObject locked;
        public GameObject available;
        public Button nodeButton;
        public CanvasGroup canvasGroup;
        /// <summary>
        /// Copies each channel of the highlighted yellow text color when the field is initialized;
        /// once the field is serialized, the value saved in the Inspector replaces it.
        /// </summary>
        public Color inProgressTextColor = new Color(
            ConstColors.Text.HighlightedYellowText.r,
            ConstColors.Text.HighlightedYellowText.g,
            ConstColors.Text.HighlightedYellowText.b,
            ConstColors.Text.HighlightedYellowText.a);

        public void Show() 
        {
            canvasGroup.alpha = 1;
        }

        public void Hide() 
        {
            canvasGroup.alpha = 0;
        }
        
        private void Awake() 
        {
            Hide();
        }
    }
}
