using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Deck;
using BridaFen.Pulse.App.Controllers.GamerControllers;
using BridaFen.Pulse.App.Controllers.MainMenu;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.HttpClientModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Controllers.Shop;
using BridaFen.MVP.Popups;
using BridaFen.Pulse.App.Constants;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Enums;
using BridaFen.Pulse.App.LoadingModule;

/// <summary>
/// Class that handles much of the logical and scene flow of the deck scene.
/// </summary>
public class DeckSceneFlowController : MonoBehaviour
{
    [Inject]
    private IFooterController _footer;
    [Inject]
    private IHeaderController _header;
    [Inject]
    private IPopupRequestService _popupRequestService;
    [Inject]
    private IPopupService _popupService;
    [Inject]
    private ISceneRequestService _sceneRequestService;
    [Inject]
    private IScreenNavigationService _screenNavigationService;

    [Inject]
    private ILoadingService _loadingService;

    /// <summary>
    /// Currently selected card
    /// </summary>
    [NonSerialized]
    public GameObject selectedCard;

    /// <summary>
    /// To track if the collection screen with all the cards is showing
    /// </summary>
    [NonSerialized]
    public DeckSceneState sceneState;

    [SerializeField]
    private CanvasGroup buttonGroup = null, editDeckCover = null;

    [SerializeField]
    private RectTransform collectionWindow = null;

    [SerializeField]
    private SkillPrepController skillPrep = null;

    [SerializeField]
    private TriggerHandler betweenScenes = null;
    [SerializeField]
    private GameObject backgroundImage = null;
    [SerializeField]
    private GameObject deckReturnButton = null;

    [SerializeField]
    private Transform[] positions = null;

    [SerializeField]
    private ImageColorControllers lineFeedback = null;
    /// <summary>
    /// To keep track if we need to hide the footer/header
    /// </summary>
    private bool shouldShowHeader, shouldShowFooter;

    /// <summary>
    /// To keep track of whether specific interactions are allowed
    /// </summary>
    private Dictionary<GameObject, bool> allowTapAction = new Dictionary<GameObject, bool>();

    /// <summary>
    /// Starts as an empty delegate, so invoking it with no subscribers still works.
    /// </summary>
    private Action<bool> longTapCallback = delegate { };
    public event Action<bool> OnLongTapCallback
    {
        add
        {
            longTapCallback += value;
        }
        remove
        {
            longTapCallback -= value;
        }
    }
    /// <summary>
    /// The number of cards currently pressed. Entries are added on pointer down and removed on
    /// release, tap, or drop.
    /// </summary>
    public int InteractingItems
    {
        get
        {
            var arry = allowTapAction.Keys;
            return arry.Count;
        }
    }


    /// <summary>
    /// Setup for the scene
    /// </summary>
    public void Init(bool shouldShowHeader, bool shouldShowFooter)
    {
        this.shouldShowFooter = shouldShowFooter;
        this.shouldShowHeader = shouldShowHeader;
        // Subscribes on every call, so Init should run once or the handlers fire more than once.
        betweenScenes.onTriggerEnter += InBetweenAreaEnter;
        betweenScenes.onTriggerExit += InBetweenAreaExit;
        //turn off colliders until a card is being held. We dont want these turned off because it is used to indicate if I am messing with cards
        betweenScenes.gameObject.SetActive(false);
        //stop feedback line
        lineFeedback.Init(-1);
        // Sets the starting state and moves the collection window to its resting position.
        LeaveEditMode();
    }

    #region COLLECTION

    /// <summary>
    /// Animates the flow of the Collection Scene coming up, clears the footer/header
    /// </summary>
    public void ShowCollection()
    {
        // The numeric value of sceneState indexes positions, so positions needs one entry per
        // DeckSceneState, in enum order.
        sceneState = DeckSceneState.SHOWINGCOLLECTION;
        if (backgroundImage != null) { backgroundImage.SetActive(true); }
        _footer.Display = false;
        _header.Display = false;
        buttonGroup.alpha = 1;
        editDeckCover.alpha = 1;
        editDeckCover.blocksRaycasts = true;
        deckReturnButton.SetActive(false);
        lineFeedback.ChangeColor(0);
        RepositionCollectionTab();
    }

    /// <summary>
    /// Animates the flow of the Collection Scene going down
    /// </summary>
    public void HideCollection()
    {
        sceneState = DeckSceneState.COLLECTIONHIDDEN;
        if (backgroundImage != null) { backgroundImage.SetActive(false); }
        _footer.Display = false;
        _header.Display = false;
        buttonGroup.alpha = 1;
        editDeckCover.alpha = 1;
        editDeckCover.blocksRaycasts = true;
        deckReturnButton.SetActive(false);
        lineFeedback.ChangeColor(0);
        RepositionCollectionTab();
    }

    /// <summary>
    /// Leaves the edit mode, restores the footer/header
    /// </summary>
    public void LeaveEditMode()
    {
        sceneState = DeckSceneState.NOTSHOWINGCOLLECTION;
        if (backgroundImage != null) { backgroundImage.SetActive(false); }
        _footer.Display = shouldShowFooter;
        _header.Display = shouldShowHeader;
        buttonGroup.alpha = 0;
        editDeckCover.alpha = 0;
        editDeckCover.blocksRaycasts = false;
        deckReturnButton.SetActive(!shouldShowFooter);
        lineFeedback.ResetColor();
        RepositionCollectionTab();
    }

    /// <summary>
    /// Moves the collection window to the position of the current scene state
    /// </summary>
    public void RepositionCollectionTab()
    {
        // Same rule: the enum value is used as an index into positions.
        int eenum = (int)sceneState;
        var response = collectionWindow.DOMove(positions[eenum].position, 0.1f);
        StartCoroutine(WaitForReposition(response));
    }

    /// <summary>
    /// To reorganize the collection tab so it's easier to stop the loading animation
    /// </summary>
    /// <param name="tweener"></param>
    IEnumerator WaitForReposition(Tweener tweener)
    {
        // Every state change stops the loading indicator about 0.7 s later: the 0.1 s move plus a
        // 0.6 s wait.
        yield return tweener.WaitForCompletion();
        yield return new WaitForSeconds(0.6f);
        _loadingService.StopLoading(_loadingService.CurrentLoadingType);
    }

    public void ShowButtonClicked()
    {
        // Toggles only between shown and hidden. Outside edit mode the button does nothing.
        if (sceneState == DeckSceneState.COLLECTIONHIDDEN)
        {
            ShowCollection();
            AudioTrigger.Slide_up.PlaySfx();
        }
        else if (sceneState == DeckSceneState.SHOWINGCOLLECTION)
        {
            HideCollection();
            AudioTrigger.Slide_down.PlaySfx();
        }
    }
    #endregion

    /// <summary>
    /// Animates the card from where it is to where it should be. If it isn't attached to a slot, returns it to the deck list panel.
    /// </summary>
    private void ResetCard(GameObject card, RectTransform newParent)
    {
        CardDraggableController c = card.GetComponent<CardDraggableController>();
        // Reparent first, then zero the position and offsets so the card's edges sit on the new
        // parent's anchors.
        c.rectTransform.SetParent(newParent);
        c.parent = newParent;
        c.rectTransform.anchoredPosition3D = Vector3.zero;
        c.rectTransform.offsetMax = Vector2.zero;
        c.rectTransform.offsetMin = Vector2.zero;
        // The root snaps to one, then tweens to its stored original scale, which may differ.
        c.transform.localScale = Vector3.one;
        c.ResetCardScale(0.1f);
        c.SetAlpha(1);
        DeckCardController d = card.GetComponent<DeckCardController>();
        if (d != null)
        {
            d.DisableCollider();
            d.ShowOpacity(false);
        }
    }

    /// <summary>
    /// Removes a card from the display (and from its slot, if it has one).
    /// </summary>
    public void RemoveCard(GameObject cardToDestroy)
    {
        var pushInstance = cardToDestroy.GetComponent<CardDraggableController>();
        if (pushInstance != null)
        {
            var previousSlot = pushInstance.slot;
            if (previousSlot != null)
            {
                // The slot is emptied before the object is destroyed. selectedCard is cleared so
                // no later callback touches the destroyed card.
                previousSlot.RemoveCardFromSlot(true);
            }
        }

        UnityEngine.Object.Destroy(cardToDestroy);
        selectedCard = null;
    }

    /// <summary>
    /// Flow for the Skill Prep Modal
    /// </summary>
    public void ShowSkillPrep()
    {
        deckReturnButton.SetActive(false);
        skillPrep.Show(shouldShowFooter, shouldShowHeader);
    }

    /// <summary>
    /// Flow for exiting the Skill Prep Modal
    /// </summary>
    public void HideSkillPrep()
    {
        deckReturnButton.SetActive(!shouldShowFooter);
    }

    #region BETWEEN SCENE ITEMS
    /// <summary>
    /// Checks if the card that is selected is the item in between scenes. If so, make it slightly transparent -- indicating it is in play
    /// </summary>
    public void InBetweenAreaEnter(GameObject collidingItem)
    {
        // Only the card being held reacts. Other objects entering the area are ignored.
        if (selectedCard != null && collidingItem == selectedCard)
        {
            var impl = selectedCard.GetComponent<CardDraggableController>();
            // Makes betweenScenes a drop target. If it is the first target, OnPointerUp treats the
            // drop as taking the card out of play.
            impl.AddTarget(betweenScenes.transform as RectTransform);
            var controller = selectedCard.GetComponent<AbstractCardController>();
            controller.ShowOpacity(true);
        }
    }

    /// <summary>
    /// Between scene card exits the area, show it as not in play.
    /// </summary>
    public void InBetweenAreaExit(GameObject collidingItem)
    {
        if (selectedCard != null && collidingItem == selectedCard)
        {
            var impl = selectedCard.GetComponent<CardDraggableController>();
            impl.RemoveTarget(betweenScenes.transform as RectTransform);
            var controller = selectedCard.GetComponent<AbstractCardController>();
            controller.ShowOpacity(false);
        }
    }
    #endregion


    #region CARD CONTROLS
    /// <summary>
    /// Currently does nothing, might be used in the future if we want to put more controls for the beggining of the drag.
    /// </summary>
    public void OnBeginDrag()
    {

    }

    /// <summary>
    /// Prepares the card that is being interacted with. Prevents previously existing controls from being messed up
    /// </summary>
    public void OnPointerDown(GameObject target)
    {
        if (!allowTapAction.ContainsKey(target) && target != null)                
        {
            // Only the first card pressed while nothing else is held gets true. Cards pressed at
            // the same time are recorded false and cannot drag, long tap or short tap.
            allowTapAction.Add(target, InteractingItems == 0);
        }
    }

    /// <summary>
    /// Wraps up the drag interactions. Resetting things and building out the limited scope of data we use (card decks on the deckscene).
    /// </summary>
    public void OnPointerUp(GameObject target)
    {
        // Removed on every release so the next press is judged afresh.
        allowTapAction.Remove(target);
        if (selectedCard != null && target == selectedCard)
        {
            CardDraggableController impl = selectedCard.GetComponent<CardDraggableController>();
            //get the currently hovering object
            RectTransform newTransform = impl.GetNextParent();
            //find the one to drop the item on
            RectTransform dropArea = betweenScenes.transform as RectTransform;
            //if the card is just in the limbo state (no reliable deck target)
            if (newTransform == dropArea)
            {
                //if these cards weren't attached to a slot, they would otherwise just get destroyed because we're parenting the card to the 'betweenTransform'
                if (impl.slot == null)
                {
                    ResetCard(selectedCard, impl.parent);
                }
                else
                {
                    // A card taken from a slot and dropped here is removed from the deck and
                    // destroyed.
                    RemoveCard(selectedCard);
                }
            }
            else
            {
                CardSlot toSlot = newTransform.GetComponentInParent<CardSlot>();
                CardSlot fromSlot = impl.slot;
                //check if from a list (dont worry about spawning now)
                if (toSlot != null && newTransform != impl.parent)
                {
                    //check if the slot is occupied, if so swap them
                    var isSlotOccupied = toSlot.card;
                    if (isSlotOccupied != null)
                    {
                        //swapped card has a slot
                        if (fromSlot != null)
                        {
                            // Swap order: the old slot takes the occupying card and moves it into
                            // its own transform first, then the held card goes into the target
                            // slot.
                            fromSlot.SetCard(isSlotOccupied);
                            RectTransform swapArea = fromSlot.CardSlotTransform;
                            ResetCard(isSlotOccupied.gameObject, swapArea);
                            toSlot.SwapCardOnSlot(selectedCard.GetComponent<AbstractCardController>(), true);
                            ResetCard(selectedCard, newTransform);
                        }
                        else
                        {
                            //(to) remove to slot card from ( to)slot
                            toSlot.RemoveCardFromSlot(true);
                            //add selected card to (to) slot (and show it)
                            toSlot.AddCardToSlot(selectedCard.GetComponent<AbstractCardController>(), true);
                            // A card coming from the collection list into a slot gets a root scale
                            // of one.
                            impl.SetNewOriginalScale(Vector3.one);
                            ResetCard(selectedCard, newTransform);
                        }
                    }
                    else
                    {
                        if (fromSlot != null)
                        {
                            // The old slot is emptied before the card is added to the new one.
                            fromSlot.RemoveCardFromSlot(false);
                        }
                        impl.SetNewOriginalScale(Vector3.one);
                        toSlot.AddCardToSlot(selectedCard.GetComponent<AbstractCardController>(), true);
                        ResetCard(selectedCard, newTransform);
                    }
                }
                else if (toSlot != null && newTransform == impl.parent)
                {
                    // Dropped back on its own parent, the card snaps into place and the slots are
                    // unchanged.
                    ResetCard(selectedCard, newTransform);
                }
                else
                {
                    // With no slot under the drop point, the card returns to where it came from.
                    ResetCard(selectedCard, impl.parent);
                }
                // Plays for every drop outside the between area, including returns.
                AudioTrigger.Deck_equip.PlaySfx();
            }
            // Cleanup for every drop: targets cleared and the between-area trigger turned off, so
            // the next hold starts clean.
            selectedCard = null;
            impl.ResetTargets();
            betweenScenes.gameObject.SetActive(false);

        }
    }
    /// <summary>
    /// The callback for when the user is in the middle of a drag. If the user had previously tapped, passes this one off.
    /// </summary>
    public void OnDrag()
    {
        if (selectedCard != null)
        {
            bool allowed = false;
            // Only a press that was allowed moves the card.
            if (!allowTapAction.TryGetValue(selectedCard, out allowed) || !allowed) { return;}
            CardDraggableController impl = selectedCard.GetComponent<CardDraggableController>();
            if (impl.ReceivingDrag())
            {
                Vector2 localPos = Vector2.zero;
                // The pointer's screen position is turned into a point local to this transform,
                // then back to world space, so the card follows the finger.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, Input.mousePosition, Camera.main, out localPos);

                selectedCard.transform.position = transform.TransformPoint(localPos);
            }
        }
    }
    /// <summary>
    /// Callback for long tap. For most controls, collects the card that is being tapped and prepares it to be dragged.
    /// </summary>
    public void OnLongTap(GameObject target)
    {
        
        if (target != null)
        {
            bool allowed = false;
            if (!allowTapAction.TryGetValue(target, out allowed) || !allowed) { return; }
            //if we are showing the collection, check with the sceneController
            if (sceneState == DeckSceneState.SHOWINGCOLLECTION)
            {
                // Collapses the collection so the deck slots are visible. In this branch the
                // long-tap callback does not fire.
                HideCollection();
            }
            else if (sceneState == DeckSceneState.COLLECTIONHIDDEN)
            {
                //if not showing the collecion, call a callback for the line feedback.
                if (longTapCallback != null)
                {
                    longTapCallback(false);
                }
            }
            // Reparented under this controller so it moves freely above the slots. impl.parent
            // still holds the original parent for returns.
            selectedCard = target;
            //put the item into a spot where they allow dragging, hold a reference to the slot
            target.transform.SetParent(transform);
            //turn on focusable attention-drawing triggers
            betweenScenes.gameObject.SetActive(true);
            CardDraggableController impl = selectedCard.GetComponent<CardDraggableController>();
            // Doubles the card graphics while held, relative to their original scale.
            impl.ScaleCard(2f, 0.1f);
            impl.SetAlpha(0.5f);
            //if the slot is defined, make the graphics appear so the user knows where theyre moving the card from
            if (impl.slot != null)
            {
                impl.slot.SetGraphicActive(true);
            }
            //turn the collider on at the last-minute the user has indicated intent to change cards around.
            selectedCard.SendMessage("EnableCollider", SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// Callback for short tap. For most controls, pushes the user to see the card summary
    /// </summary>
    public void OnShortTap(GameObject target)
    {
        if (target != null)
        {
            bool allowed = false;
            // The entry is removed before the allowed check, so a refused tap also clears its
            // entry.
            if (!allowTapAction.TryGetValue(target, out allowed)) { return; }
            allowTapAction.Remove(target);
            if (!allowed) { return; }
            DeckCardController deckCardController = target.GetComponent<DeckCardController>();
            if (deckCardController != null)
            {
                long characterId = deckCardController.CharacterId;
                // With the collection hidden, the full summary scene opens. In every other state,
                // the details popup opens over the current screen.
                if (sceneState == DeckSceneState.COLLECTIONHIDDEN)
                {

                    var sceneRequest = _sceneRequestService.BuildSceneRequestModel<SceneRequestModel>("CardSummaryScene", deckCardController.CharacterId);
                    _screenNavigationService.Push(sceneRequest, loadingType: LoadingType.TimeBasedSpinnerOverlay);

                }
                else
                {
                    var popupRequest = _popupRequestService.GetCardDetailsPopup("CardDetailsPopup", characterId); 
                    _popupService.Push(popupRequest, loadingType: LoadingType.TimeBasedSpinnerOverlay);
                }

                AudioTrigger tap = AudioTrigger.Card_tap;
                tap.PlaySfx();
            }
        }
    }

    #endregion
}
