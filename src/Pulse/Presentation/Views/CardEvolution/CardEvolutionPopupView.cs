/*
 * Shows the result of a card evolution. Setup stores the old character and the new stats and
 * starts Play. Play creates an animation view inside the container through the factory, feeds it
 * the old character, fills this popup with the new stats and then waits for the animation's
 * coroutine. The popup's own fields therefore already show the new card while the animation plays.
 */
using System.Collections;
using BridaFen.BridaFenLocalization;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.CardEvolution
{
    public class CardEvolutionPopupView : MonoBehaviour
    {
        [Inject] private IBridaFenLocalizationService _localizationService;
        [Inject] private CardEvolutionAnimationFactory _cardEvolutionAnimationFactory;

        [SerializeField] private BaseCardController baseCardController;
        [SerializeField] private Text cardName;
        [SerializeField] private CardFusionView cardFusion;
        [SerializeField] private CardLevelView cardLevel;
        [SerializeField] private Text newLabel;
        [SerializeField] private RectTransform evolutionAnimationContainer;

        private ICharacter oldCharacter;
        private ICharacterProfileStats newCharacter;

        public void Setup(ICharacter oldCharacter, ICharacterProfileStats newCharacter)
        {
            this.oldCharacter = oldCharacter;
            this.newCharacter = newCharacter;

            // StartCoroutine needs this GameObject to be active, so Setup must be called once the
            // popup is active.
            StartCoroutine(Play());
        }

        private IEnumerator Play()
        {
            var cardEvoAnimView = _cardEvolutionAnimationFactory.Create(evolutionAnimationContainer);
            cardEvoAnimView.Setup(oldCharacter);
            SetupUI();
            yield return StartCoroutine(cardEvoAnimView.PlayAnimation());

        }

        private void SetupUI()
        {
            // The label is on only for Fusion values below 1: a fusion of 0 shows it and a fusion
            // of 1 hides it.
            newLabel.enabled = newCharacter.Fusion < 1;
            baseCardController.UpdateCharacter(newCharacter, false, false);
            baseCardController.ShowOpacity(false);
            cardFusion.UpdateView(newCharacter.Fusion, newCharacter.MaxFusion);
            cardLevel.SetRatio(newCharacter.Level, newCharacter.LevelMax);
            cardName.text = newCharacter.LocalizedName;
        }
    }
}
