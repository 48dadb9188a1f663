/*
 * Runs the on-screen reveal of a gacha pull. Setup picks a slot layout that fits the number of
 * pulled characters, preloads their high and low resolution card sprites, builds one card view per
 * character, and then invokes the callback. PlayReveal needs the cards that Setup creates: it
 * plays the intro animation, lays the cards face down in the slots and hooks their tap events. A
 * tapped card flips with a cut-in popup, while Reveal All flips the remaining cards in order
 * without one, and revealingCount is shared by both paths to block taps while a flip runs. Once no
 * unrevealed card remains, the claim button is shown and Claim goes to the controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using BridaFen.ABLib;
using BridaFen.Common.Singleton;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.MVP.Popups.Messages;

using BridaFen.Pulse.App;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.App.Controllers.Common.PopupButtons;
using BridaFen.Pulse.App.Controllers.Gacha;
using BridaFen.Pulse.App.Controllers.NotificationBadges;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using BridaFen.Pulse.App.LoadingModule;
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.ShopModule {
    public class GachaRevealView : MonoBehaviour {
#pragma warning disable 0649
        /// <summary>
        /// Inspector-tuned values for the reveal: the anchor of the intro animation, the flip sound
        /// played on each card reveal, the flip duration in seconds, and the pause in seconds
        /// between cards during Reveal All.
        /// </summary>
        [Serializable]
        public class RevealAnimationParams {
            [SerializeField] public RectTransform animationAnchor;
            [SerializeField] public AudioTrigger flipSfx;
            [SerializeField] public float flipCardDuration = 0.5f;
            [SerializeField] public float revealAllTimeBetweenCards = 0.03f;
        }

        [SerializeField, Header("Asset Loading")]
        private const int PRELOAD_WAIT_LIMIT = 40;

        [SerializeField]
        private const float PRELOAD_WAIT_TIME = 7.0f;

        [SerializeField]
        private const AssetBundlePriorityType PRELOAD_PRIORITY = AssetBundlePriorityType.High;

        [Inject]
        private GachaRevealAnimationFactory _gachaRevealAnimationFactory;
        [Inject]
        private GachaRevealCardFactory _cardFactory;
        [Inject]
        private ICharacterService _characterService;
        [Inject]
        private IPopupRequestService _popupRequestService;
        [Inject]
        private IPopupService _popupService;
        [Inject]
        private ILoadingService _loadingService;

        [SerializeField]
        private GachaRevealSlotView[] cardSlotViews;

        [SerializeField]
        private Button revealAllButton;

        [SerializeField]
        private Button claimButton;

        [SerializeField]
        private Button stopGachaRevealAnimationButton;

        [SerializeField]
        private GameObject revealCardEffect;
        [SerializeField]
        private RevealAnimationParams revealAnimationParams;

        [SerializeField]
        private GameObject featuredCardContainer;
#pragma warning restore 0649

        /// <summary>
        /// Set by Setup. It supplies the character ids, featured flags and reveal options, and it
        /// receives the tap, reveal and claim notifications.
        /// </summary>
        private GachaRevealController controller;
        private GachaRevealAnimationPrefabSceneView revealAnimation;
        /// <summary>
        /// All card views in pull order. unRevealedCardViews starts with the same cards and shrinks
        /// as each card finishes revealing, so an empty list marks the end of the reveal.
        /// </summary>
        private List<GachaRevealCardView> cardViews;
        private List<GachaRevealCardView> unRevealedCardViews;
        /// <summary>
        /// Tween for the current cut-in flip; it is set back to null once that flip completes.
        /// </summary>
        private Sequence currentCardRevealSequence;
        /// <summary>
        /// Number of reveals in progress. It rises when a reveal starts and falls when the flip
        /// finishes (no cut-in) or when the cut-in popup calls back.
        /// </summary>
        private int revealingCount;

        /// <summary>
        /// Reused between Setups: cleared if it already exists, otherwise created.
        /// </summary>
        private List<AssetDescriptor> assetsToPreload;

        /// <summary>
        /// Slot layout chosen for this pull's card count; it stays null if no layout has enough
        /// slots.
        /// </summary>
        private GachaRevealSlotView currentGachaRevealSlotView;

        /// <summary>
        /// Hides all three action buttons each time the view is enabled; each one is shown again
        /// only at its matching step of the reveal.
        /// </summary>
        private void OnEnable() {
            revealAllButton.gameObject.SetActive(false);
            claimButton.gameObject.SetActive(false);
            stopGachaRevealAnimationButton.gameObject.SetActive(false);
        }

        private bool IsRevealingCards {
            get { return this.revealingCount > 0; }
        }

        /// <summary>
        /// Picks the slot layout before the asynchronous loading starts. The callback runs only
        /// after all sprites are preloaded and every card view exists. PlayReveal should therefore
        /// wait for it, because card placement reads the created views.
        /// </summary>
        public void Setup(GachaRevealController controller, Action callback = null) {
            this.controller = controller;

            SetupGachaRevealSlotViewByQuantity(this.controller.CharacterIds.Count);

            this.StartCoroutine(this.LoadCardAssetsAndCreateCardControllers(callback));
        }

        public void PlayReveal() {
            this.StartCoroutine(this.PlayRevealAnimationSequence());
        }

        /// <summary>
        /// The stop button is visible only while the intro animation plays, and music resumes
        /// before the cards are laid out.
        /// </summary>
        private IEnumerator PlayRevealAnimationSequence() {
            this.stopGachaRevealAnimationButton.gameObject.SetActive(true);
            yield return this.StartCoroutine(this.PlayGachaRevealAnimation());
            this.stopGachaRevealAnimationButton.gameObject.SetActive(false);
            Singleton<AudioManager>.instance.ResumeMusic();

            yield return this.StartCoroutine(this.PlaceCardsFacingDownAnimation());
        }

        /// <summary>
        /// Creates the intro animation under the anchor, waits for it to finish, then destroys it.
        /// Reveal All is offered only if the controller allows it, and only after the intro ends.
        /// </summary>
        private IEnumerator PlayGachaRevealAnimation() {
            this.revealAnimation = this._gachaRevealAnimationFactory.Create(this.revealAnimationParams.animationAnchor);
            yield return this.StartCoroutine(this.revealAnimation.PlayAnimation(controller.AnimationType));
            GameObject.Destroy(this.revealAnimation.gameObject);

            this.revealAllButton.gameObject.SetActive(this.controller.ShowRevealAll);
        }

        /// <summary>
        /// Each card takes the slot for its index, turns on its rarity effect, and is reset to unit
        /// scale at the slot's origin. A Y rotation of 180 degrees shows it face down, and the
        /// reveal tweens turn it back toward zero. One card is placed per frame, and revealingCount
        /// starts from zero here.
        /// </summary>
        private IEnumerator PlaceCardsFacingDownAnimation() {
            this.revealingCount = 0;
            for (int i = 0; i < this.cardViews.Count; ++i) {
                var cardView = this.cardViews[i];
                var cardTransform = cardView.transform;
                var slot = currentGachaRevealSlotView.UseNextAvailableSlot(i).SlotTransform;

                cardView.TurnOnRarityEffect();

                cardTransform.SetParent(slot);
                cardTransform.localScale = Vector3.one;
                cardTransform.localPosition = Vector3.zero;
                cardTransform.localEulerAngles = new Vector3(0, 180, 0);

                cardView.OnCardTapped += this.OnCardTappedEventHandler;

                yield return 0;
            }
        }

        /// <summary>
        /// Builds two descriptors per character, one for the high and one for the low resolution
        /// full card sprite, so three characters give six assets. It yields one frame per
        /// character.
        /// </summary>
        private IEnumerator LoadCardAssetsAndCreateCardControllers(Action onDone) {
            if (this.assetsToPreload != null) {
                this.assetsToPreload.Clear();
            }
            else {
                this.assetsToPreload = new List<AssetDescriptor>();
            }

            var cardCount = this.controller.CharacterIds.Count;

            for (int i = 0; i < cardCount; ++i) {
                var assetDescriptor = new AssetDescriptor(
                    AssetPath.GetCharacterAssetBundleName(this.controller.CharacterIds[i],
                        CharacterConstants.CardResolution.High_Res),
                    AssetPath.GetCharacterAssetPathByResolution(CharacterConstants.CardResolution.High_Res),
                    AssetPath.GetCharacterAssetName(CharacterConstants.CharacterAssetType.Full));
                this.assetsToPreload.Add(assetDescriptor);

                assetDescriptor = new AssetDescriptor(
                    AssetPath.GetCharacterAssetBundleName(this.controller.CharacterIds[i],
                        CharacterConstants.CardResolution.Low_Res),
                    AssetPath.GetCharacterAssetPathByResolution(CharacterConstants.CardResolution.Low_Res),
                    AssetPath.GetCharacterAssetName(CharacterConstants.CharacterAssetType.Full));
                this.assetsToPreload.Add(assetDescriptor);

                yield return 0;
            }

            // The preload completion callback clears this flag. The loop below checks it once per
            // frame, and only after that are the card views created.
            var waitingForAssets = true;
            Singleton<AssetBundleManager>.instance.PreloadAssets<Sprite>(this.assetsToPreload, PRELOAD_WAIT_LIMIT,
                PRELOAD_WAIT_TIME, AssetBundlePriorityType.High, null, () => {
                    waitingForAssets = false;
                });

            while (waitingForAssets) {
                yield return 0;
            }

            yield return this.StartCoroutine(this.CreateCardControllers());

            onDone?.Invoke();
        }

        /// <summary>
        /// Creates a card view per character in pull order. A card is featured only if the featured
        /// dictionary has an entry for its id; missing ids count as not featured. The highest
        /// rarity is tracked, so rarities 2, 5 and 3 give 5, and with no characters the controller
        /// gets long.MinValue.
        /// </summary>
        private IEnumerator CreateCardControllers() {
            this.cardViews = new List<GachaRevealCardView>();
            this.unRevealedCardViews = new List<GachaRevealCardView>();
            var cardCount = this.controller.CharacterIds.Count;
            var maximumRarity = long.MinValue;

            for (int i = 0; i < cardCount; ++i) {
                var charId = this.controller.CharacterIds[i];
                var character = this._characterService.GetCharacterById(charId);

                var cardController = this._cardFactory.Create();

                var isFeatured = false;
                if (this.controller.GachaFeaturedCardsDictionary.ContainsKey(charId)) {
                    isFeatured = this.controller.GachaFeaturedCardsDictionary[charId];
                }

                cardController.Initialize();
                cardController.UpdateCharacter(character, isFeatured);
                this.cardViews.Add(cardController);
                this.unRevealedCardViews.Add(cardController);

                if (character.Rarity > maximumRarity) {
                    maximumRarity = character.Rarity;
                }

                yield return 0;
            }

            controller.UpdateMaximumRarityInGachaSpin(maximumRarity);
        }

        /// <summary>
        /// Disables every layout, then enables the first one in array order whose slot count is at
        /// least the quantity. With layouts of 1, 5 and 10 slots and a quantity of 3, the 5-slot
        /// layout is used. If none is large enough, no layout is enabled.
        /// </summary>
        private void SetupGachaRevealSlotViewByQuantity(int quantity) {
            this.currentGachaRevealSlotView = null;
            var found = false;

            for (int i = 0; i < this.cardSlotViews.Length; ++i) {
                this.cardSlotViews[i].DisableSlots();
                if (found == false) {
                    if (this.cardSlotViews[i].SlotTransforms.Length >= quantity) {
                        this.currentGachaRevealSlotView = this.cardSlotViews[i];
                        this.currentGachaRevealSlotView.EnableSlots();
                        found = true;
                    }
                }
            }

        }

        /// <summary>
        /// Always reveals the first unrevealed card, because RevealSingleCard removes each card
        /// from the list once it is done; the loop ends when the list is empty. Cards flip one
        /// after another without cut-ins, with the configured pause between them.
        /// </summary>
        private IEnumerator RevealAllCards() {
            this.controller.RevealAllCards();

            while (this.unRevealedCardViews.Count > 0) {
                yield return this.StartCoroutine(
                    this.RevealSingleCard(this.unRevealedCardViews[0], false));
                yield return new WaitForSeconds(this.revealAnimationParams.revealAllTimeBetweenCards);
            }
        }

        /// <summary>
        /// Removing the tap handler first keeps the same card from being revealed twice.
        /// revealingCount is lowered inside the chosen flip coroutine, not here. After the flip, if
        /// card details are enabled, the card's first child button gets a details popup button for
        /// this character at skill level 1, with its rotation zeroed.
        /// </summary>
        private IEnumerator RevealSingleCard(GachaRevealCardView cardView, bool showCutIn = false) {
            this.revealingCount++;
            cardView.OnCardTapped -= this.OnCardTappedEventHandler;
            if (showCutIn) {
                yield return this.StartCoroutine(this.RevealSingleCardAnimation(cardView));
            }
            else {
                yield return StartCoroutine(this.RevealSingleCardWithoutCutIn(cardView));
            }

            if (this.controller.ShowCardDetailsPopup) {
                var button = cardView.GetComponentInChildren<Button>();
                var popupButton = button.gameObject.GetOrAddComponentWithZenject<CardDetailsPopupButton>();
                popupButton.gameObject.transform.localEulerAngles = Vector3.zero;
                popupButton.characterId = cardView.Character.Id;
                popupButton.skillLevel = 1;
                popupButton.sfxTrigger = AudioTrigger.Card_tap;
            }

            // The last card to finish ends the reveal by swapping the Reveal All button for the
            // claim button.
            this.unRevealedCardViews.Remove(cardView);
            if (this.unRevealedCardViews.Count == 0) {
                this.RevealAllSequenceFinished();
            }
        }

        /// <summary>
        /// Plays the sounds, tweens the card from face down back to zero rotation over the flip
        /// duration, and only then lowers revealingCount.
        /// </summary>
        private IEnumerator RevealSingleCardWithoutCutIn(GachaRevealCardView cardView) {
            this.PlayRevealSoundByRarity(cardView.Character.Rarity);
            var mySequence = DOTween.Sequence();
            mySequence.Append(cardView.transform.DOLocalRotate(Vector3.zero, this.revealAnimationParams.flipCardDuration));
            yield return mySequence.WaitForCompletion();
            this.revealingCount--;
        }

        /// <summary>
        /// Input is blocked while the card turns edge-on (270 degrees) and moves to the layout's
        /// reveal position, both starting 0.2 seconds into the sequence. A cut-in popup is then
        /// pushed and input unblocked. The coroutine waits until the popup's post-cut-in callback
        /// notifies the controller and lowers revealingCount.
        /// </summary>
        private IEnumerator RevealSingleCardAnimation(GachaRevealCardView cardView) {
            var loadingType = LoadingType.BlockInput;
            this._loadingService.StartLoading(loadingType);
            this.PlayRevealSoundByRarity(cardView.Character.Rarity);

            currentCardRevealSequence = DOTween.Sequence();
            this.revealCardEffect.SetActive(true);
            currentCardRevealSequence.Insert(0.2f, cardView.transform.DOLocalRotate(new Vector3(0, 270, 0),
                this.revealAnimationParams.flipCardDuration));
            currentCardRevealSequence.Insert(0.2f, cardView.transform.DOMove(this.currentGachaRevealSlotView.flipCardRevealPosition.position,
                this.revealAnimationParams.flipCardDuration));

            yield return this.currentCardRevealSequence.WaitForCompletion();
            this.currentCardRevealSequence = null;

            // Passed to the popup as its second callback: puts the card back at its slot origin,
            // face up, and hides the reveal effect.
            Action putCardBackToOriginalPosition = () => {
                cardView.transform.localPosition = Vector3.zero;
                cardView.transform.localEulerAngles = Vector3.zero;
                this.revealCardEffect.SetActive(false);
            };
      
            var cutinPlaying = true;
            Action postCutinAction = () => {
                this.controller.CardRevealed(cardView.Character.Id);
                this.revealingCount--;
                cutinPlaying = false;
            };

            var characterProfile = this._characterService.GetCharacterProfileStatsById(cardView.Character.Id);
            // For example, a fusion value of 3 with 1 from CopiesLeftForCardId gives 3, which
            // picks the fusion popup. Values of 2 and 5 give -2, which picks the plain reveal
            // popup, flagged when the character is brand new.
            var copiesLeft = characterProfile.Fusion - this.controller.CopiesLeftForCardId(cardView.Character.Id) + 1;
            if (copiesLeft > 0) {
                var popupRequestModel = this._popupRequestService.GetCardFusionPopup("CardFusionCutInPopup", characterProfile.Id, copiesLeft,
                    postCutinAction, putCardBackToOriginalPosition);
                this._popupService.Push(popupRequestModel, LoadingType.BlockInput);
            }
            else {
                var popupRequestModel = this._popupRequestService.GetCardRevealPopup("CardRevealCutInPopup", characterProfile.Id,
                    this.controller.IsCharacterBrandNew(characterProfile.Id), postCutinAction, putCardBackToOriginalPosition);
                this._popupService.Push(popupRequestModel, LoadingType.BlockInput);
            }

            this._loadingService.StopLoading(loadingType);

            while (cutinPlaying) {
                yield return 0;
            }
        }

        /// <summary>
        /// Maps rarity to a reveal sound: 1 to 3 play the common sound, 4 the rare sound and 5 the
        /// super rare sound, while anything outside 1 to 5 plays none. The flip sound, if set,
        /// plays on every reveal.
        /// </summary>
        private void PlayRevealSoundByRarity(long rarity) {
            var nextRevealSfx = AudioTrigger.NONE;
            if (rarity >= 1 && rarity <= 5) {
                switch (rarity - 1) {
                    case 0:
                    case 1:
                    case 2:
                        nextRevealSfx = AudioTrigger.Shop_reveal_common;
                        break;
                    case 3:
                        nextRevealSfx = AudioTrigger.Shop_reveal_rare;
                        break;
                    case 4:
                        nextRevealSfx = AudioTrigger.Shop_reveal_super_rare;
                        break;
                }
            }

            if (this.revealAnimationParams.flipSfx != AudioTrigger.NONE) {
                this.revealAnimationParams.flipSfx.PlaySfx(() => { });
            }

            if (nextRevealSfx != AudioTrigger.NONE) {
                nextRevealSfx.PlaySfx(null);
            }
        }

        private void RevealAllSequenceFinished() {
            this.revealAllButton.gameObject.SetActive(false);
            this.claimButton.gameObject.SetActive(true);
        }

        /// <summary>
        /// Taps are ignored while any reveal is in progress, so only one card is revealed with a
        /// cut-in at a time.
        /// </summary>
        private void OnCardTappedEventHandler(GachaRevealCardView cardView) {
            if (this.IsRevealingCards) {
                return;
            }

            this.controller.CardTapped(cardView.Character.Id);
            this.StartCoroutine(this.RevealSingleCard(cardView, true));
        }

        /// <summary>
        /// Starts revealing the remaining cards and switches the buttons to the claim state right
        /// away, without waiting for the flips.
        /// </summary>
        public void RevealAllButtonHandler() {
            this.StartCoroutine(this.RevealAllCards());
            this.RevealAllSequenceFinished();
        }

        public void ClaimButtonHandler() {
            this.controller.Claim();
        }

        /// <summary>
        /// Once the intro animation has been destroyed, Unity's null comparison treats the
        /// reference as null, so later calls do nothing.
        /// </summary>
        public void TapToCancelRevealAnimation() {
            if (this.revealAnimation != null) {
                this.revealAnimation.StopAnimation();
            }
        }
    }
}
