/*
 * Builds and drives the mastery research tree screen. Initialize loads the two images, creates the
 * commander card and lays out one node controller per research item, in rows of up to three with
 * arrows to the items each one requires, then checks whether a research is running. Starting,
 * cancelling and claiming research all go through the research service. Each of these opens a
 * loading overlay before the request and closes it in the success and error callbacks. On success,
 * RefreshScreen re-initializes the existing nodes in the order they were drawn and re-runs the
 * in-progress check. A finished research is claimed automatically and shows a reward cut-in before
 * the screen refreshes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ControllerModels;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Controllers.Localizaton;
using BridaFen.Pulse.App.Controllers.Mastery;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LocalNotifications.Controllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.ResearchModule.Constants;
using BridaFen.Pulse.Domain.ResearchModule.Services;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Pulse.Presentation.Views.Mastery;
using BridaFen.Supernova.Client;
using UnityEngine;
using Zenject;

public class MasteryTreeSceneController : BaseNavigationSceneController<MasteryTreeSceneModel>
{
    [SerializeField]
    Transform cardControllerParent;
    [SerializeField] SpriteProxy backgroundImage;
    [SerializeField] SpriteProxy researchImage;
    [SerializeField] MasteryTreeWidgetView widgetView;
    [SerializeField] float cellHeight = 85f;
    public float horizontalSpacing;
    public float verticalSpacing;
    public float arrowHeadOffset = 20f;
    public LocalizationController researchTitleLabel;
    public Transform treeContainer;
    public float treeStartY = -80f;
    public GameObject lineHeadPrefab;
    public GameObject lineRenderer;
    public GameObject normalBackground;
    /// <summary>
    /// Height of the line head prefab's rect. It is read in Initialize before the tree is drawn,
    /// because DrawArrowLines offsets each head by half of it.
    /// </summary>
    float arrowHeadHeight;
    /// <summary>
    /// Full duration of the running research in seconds, passed to the widget timer along with the
    /// time left.
    /// </summary>
    float inProgressDuration;
    /// <summary>
    /// StartLoading and StopLoading both pass this type, so each stop closes the overlay of the
    /// same kind its start opened.
    /// </summary>
    LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay;

    /// <summary>
    /// One node controller per drawn research, in the row-then-column order of GetRows.
    /// RefreshScreen indexes it in that same order, so the list must stay in step with the tree
    /// items.
    /// </summary>
    List<MasteryTreeNodeController> nodeList;

    BaseCardController cardController;

    /// <summary>
    /// Node picked by the last cell click. StartResearch reads its Id, the busy-commander popup
    /// reopens it, and SelectCell(null) clears it.
    /// </summary>
    IResearch selectedResearch;
    string selectedCharacterName;

    #region Injection

    [Inject] IResearchService _researchService;
    [Inject] MasteryTreeNodeFactory _nodeFactory;
    [Inject] BaseCardFactory _cardFactory;
    [Inject] ICharacterService _characterService;
    [Inject] IPopupRequestService _popupRequestService;
    [Inject] IPopupService _popupService;
    [Inject] ILocalizationService _localizationService;
    [Inject] IBankService _bankService;

    #endregion

    [Inject] IErrorController _errorController;
    [Inject] LocalNotificationsController _localNotificationController;
    [Inject] ILoadingService _loadingService;

    #region Overrides of BaseController

    /// <summary>
    /// Order matters here. nodeList must exist before DrawResearchTree adds to it, arrowHeadHeight
    /// must be read before arrows are placed, and cardController must exist before
    /// CheckInProgressUIStatus initializes it with the researching commander.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();

        nodeList = new List<MasteryTreeNodeController>();
        var backgroundId = _modelData.research.BgImageId;
        backgroundImage.ChangeAsset(AssetPath.GetMasteryTreeBackgroundAssetBundleName(),
            AssetPath.GetMasteryTreeBGAssetPath(backgroundId), backgroundId);

        var researchTreeBgImageId = _modelData.research.TreeBgImageId;
        researchImage.ChangeAsset(AssetPath.GetMasteryHubAssetBundleName(),
            AssetPath.GetMasteryIconAssetPath(researchTreeBgImageId), researchTreeBgImageId);

        cardController = _cardFactory.Create();
        cardController.transform.SetParent(cardControllerParent);
        cardController.transform.localScale = Vector3.one;
        cardController.transform.localPosition = Vector3.zero;
        cardController.transform.localRotation = Quaternion.identity;

        var r = lineHeadPrefab.transform as RectTransform;
        arrowHeadHeight = r.rect.size.y;

        researchTitleLabel.LocalizeText(_modelData.research.NameLK);

        var items = _researchService.GetTreeItems(_modelData.research.Id);
        DrawResearchTree(items);

        // When the widget countdown ends, the in-progress check runs again and claims the research
        // once its time left is zero or below.
        widgetView.TimerFinished += OnCountDownFinished;

        CheckInProgressUIStatus();
    }

    /// <summary>
    /// Cancel succeeded: close the overlay, then redraw the node states, which also re-runs the
    /// in-progress check for the widget.
    /// </summary>
    void OnCancelResearchSuccess(BaseResponse response)
    {
        StopLoading();
        RefreshScreen();
    }

    void OnCancelResearchError(IErrors error)
    {
        StopLoading();
        _errorController.ProcessError(error);
    }

    void OnCompleteResearchSuccess(ResearchCompleteResponse response)
    {
        // Unity's overloaded equality reports a destroyed object as null. The response can arrive
        // after this scene object is gone, so the method returns before starting coroutines on it.
        if (this == null)
        {
            return;
        }

        // Rewards come in two forms: a reward list, or a single effect type with its parameter.
        if (response.UseRewards)
        {
            // StartCoroutine runs ShowRewardPopup up to its first yield at once. The cut-in is
            // therefore pushed before the widget is unset and the overlay closed below, while the
            // refresh waits until the popup reports it is done.
            StartCoroutine(ShowRewardPopup((IRewardResult[])response.Rewards));
        }
        else
        {
            StartCoroutine(ShowRewardPopup(response.EffectTypeEnum, response.EffectParam));
        }

        UnsetWidget();
        _bankService.SyncEVBERABalance();
        StopLoading();

        AudioTrigger.Mastery_completed.PlaySfx();
    }

    /// <summary>
    /// Pushes the reward cut-in, then yields one frame at a time until the completion callback sets
    /// popupReady. Node states are refreshed only after that callback fires.
    /// </summary>
    IEnumerator ShowRewardPopup(IRewardResult[] rewards)
    {
        bool popupReady = false;

        PopupRequestModel request = _popupRequestService.GetRewardCutinPopup(
            "RewardCutinPopup",
            rewards,
            null,
            () => { popupReady = true; });

        _popupService.Push(request);

        // Blocks while waiting for user to finish with the reward cut-in screen
        while (!popupReady)
        {
            yield return 0;
        }

        RefreshScreen();
    }

    IEnumerator ShowRewardPopup(ResearchConstants.EffectType effectType, int effectParam)
    {
        // Wraps the single effect and its parameter in one-element arrays, the form the popup
        // request takes.
        ResearchConstants.EffectType[] effectTypes = { effectType };
        int[] effectParams = { effectParam };

        bool popupReady = false;
        var request = _popupRequestService.GetRewardCutinPopup(
            "RewardCutinPopup",
            effectTypes,
            effectParams,
            () => { popupReady = true; }
            );

        _popupService.Push(request);

        // Blocks while waiting for user to finish with the reward cut-in screen
        while (!popupReady)
        {
            yield return 0;
        }

        RefreshScreen();
    }

    void OnCompleteResearchError(IErrors error)
    {
        StopLoading();
        _errorController.ProcessError(error);
    }

    /// <summary>
    /// Start succeeded: close the overlay and show the mastery notification popup. Then refresh the
    /// node states and the widget for the newly running research.
    /// </summary>
    void OnStartResearchSuccess(BaseResponse response)
    {
        StopLoading();
        _localNotificationController.ShowMasteryLocalNotificationPopup();
        RefreshScreen();
    }

    void OnStartResearchError(IErrors error)
    {
        StopLoading();
        _errorController.ProcessError(error);
    }

    void StartLoading()
    {
        _loadingService.StartLoading(loadingType);
    }

    void StopLoading()
    {
        _loadingService.StopLoading(loadingType);
    }

    void DrawResearchTree(List<IResearch> items)
    {
        // Rows start at treeStartY and each moves verticalSpacing further along y. The previous
        // row is kept so that arrows can find the required items in it.
        var y = treeStartY;
        IResearch[] previousRow = null;
        var currentResearchId = _researchService.GetResearchInProgress(_modelData.research.Id);
        if (currentResearchId == 0)
        {
            // Get highest completed research in tree
            currentResearchId = _researchService.GetMaxProgressionInTree(_modelData.research.Id);

            if (currentResearchId == 0)
            {
                // If we can't find completed research then just grab the first item in the tree.
                currentResearchId = items[0].Id;
            }
        }

        foreach (var row in GetRows(items))
        {

            DrawResearchRow(y, row, previousRow);
            previousRow = row;
            y += verticalSpacing;
        }
    }

    /// <summary>
    /// Columns sit at -horizontalSpacing, 0 and +horizontalSpacing, so a full row is centred on x =
    /// 0. Empty slots still advance x, which keeps every item in its own column.
    /// </summary>
    void DrawResearchRow(float y, IResearch[] row, IResearch[] previousRow)
    {
        var x = -horizontalSpacing;
        for (int i = 0; i < row.Length; i++)
        {
            var research = row[i];
            if (research != null)
            {
                var cell = DrawCell(x, y, research);
                if (research.Requires.Count > 0)
                {
                    // pos is not reset between requirements, so each search starts where the last
                    // match stopped. Requirements listed in the previous row's left-to-right order
                    // each find their column; if nothing matches, pos ends at previousRow.Length.
                    var pos = 0;
                    for (int j = 0; j < research.Requires.Count; j++)
                    {
                        for (; pos < previousRow.Length; pos++)
                        {
                            if (previousRow[pos] != null && previousRow[pos].Id == research.Requires[j])
                            {
                                break;
                            }
                        }
                        // relPos is the parent's column minus this one. For example, a parent at
                        // index 0 and a child at index 2 give -2.
                        DrawArrowLines(pos - i, row[i], cell);
                    }
                }
            }
            x += horizontalSpacing;
        }
    }

    /// <summary>
    /// Adds a line object at the cell centre with two heads. One sits half a cell plus half a head
    /// below the cell; the other sits the same distance above the required cell one row back, and
    /// each head is shifted toward the other by relPos * arrowHeadOffset. With relPos -2, offset 20
    /// and cellHeight 85: first head at (-40, -42.5 - h/2), second at (-2*horizontalSpacing + 40,
    /// -verticalSpacing + 42.5 + h/2).
    /// </summary>
    void DrawArrowLines(int relPos, IResearch research, GameObject cell)
    {
        var arrowHeadXOffset = relPos * arrowHeadOffset;
        var inProgressLine = InstantiateAt(lineRenderer, 0, 0, cell.transform);
        InstantiateAt(lineHeadPrefab, arrowHeadXOffset, -cellHeight / 2 - arrowHeadHeight / 2,
            inProgressLine.transform);
        var x = relPos * horizontalSpacing - arrowHeadXOffset;
        var y = -verticalSpacing + cellHeight / 2 + arrowHeadHeight / 2;
        InstantiateAt(lineHeadPrefab, x, y, inProgressLine.transform);

        inProgressLine.SetActive(true);
    }

    /// <summary>
    /// Clones the prefab under parent at local (x, y, 0) with unit scale, so coordinates are
    /// relative to the parent.
    /// </summary>
    GameObject InstantiateAt(GameObject prefab, float x, float y, Transform parent)
    {
        var go = Instantiate(prefab);
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.transform.localScale = Vector3.one;
        return go;
    }

    /// <summary>
    /// Places a node at (x, y) in treeContainer, named after the research id. It initializes the
    /// node with the GetTreeStatus state and the click handler and appends it to nodeList. The
    /// returned object becomes the parent of the arrows drawn into this cell.
    /// </summary>
    GameObject DrawCell(float x, float y, IResearch item)
    {
        var controller = _nodeFactory.Create();
        if (controller != null)
        {
            controller.transform.SetParent(treeContainer);
            controller.transform.localPosition = new Vector3(x, y, 0);
            controller.transform.localScale = Vector3.one;
            controller.gameObject.name = "TreeCell_" + item.Id;

            var status = GetTreeStatus(item);

            controller.Initialize(item, status, OnCellClicked);
            nodeList.Add(controller);
        }

        return controller.gameObject;
    }

    /// <summary>
    /// Groups consecutive items with the same Row into three-slot arrays indexed by Col - 1, and
    /// drops items whose Col is outside 1 to 3. Items must arrive grouped by row, or one row yields
    /// several arrays. Example: Row/Col pairs (1,1), (1,3), (2,2) give [A, null, B], then [null, C,
    /// null].
    /// </summary>
    IEnumerable<IResearch[]> GetRows(List<IResearch> researchItems)
    {
        var i = 0;
        while (i < researchItems.Count)
        {
            var row = new IResearch[3];
            int currentRow = researchItems[i].Row;
            while (i < researchItems.Count)
            {
                var research = researchItems[i];
                if (research.Row != currentRow)
                {
                    break;
                }
                if (research.Col >= 1 && research.Col <= 3)
                {
                    row[research.Col - 1] = research;
                }
                i++;
            }
            yield return row;
        }
    }

    /// <summary>
    /// Three cases by time left. Above INVALID_TIME_LEFT but at most zero means finished, so the
    /// research is claimed. Above zero shows the widget timer and the researching commander's card.
    /// Anything else clears the widget.
    /// </summary>
    public void CheckInProgressUIStatus()
    {
        var researchInProgress = _researchService.GetResearchInProgress(_modelData.research.Id);
        var timeLeft = GetResearchTimeLeft(researchInProgress);
        if (timeLeft > Const.INVALID_TIME_LEFT && timeLeft <= 0)
        {
            // Research is ready to be claimed 
            StartLoading();
            _researchService.CompleteResearch<ResearchCompleteResponse>(researchInProgress, OnCompleteResearchSuccess,
                OnCompleteResearchError);
        }
        else if (timeLeft > 0)
        {
            // Single throws unless exactly one tree item has the in-progress id.
            var research = _researchService.GetTreeItems(_modelData.research.Id)
                .Single(x => x.Id == researchInProgress);

            // Shortcut so we don't have to call the timer again to set the duration.
            // Duration is in hours stored as a double. The timer expects it in seconds.
            inProgressDuration = (float)research.Duration * 60f * 60f;

            // Get the commander who is researching.
            var commanderId = _researchService.GetAssignedCommander(researchInProgress);
            var character = _characterService.GetCharacterById(commanderId);

            widgetView.SetInProgressNode();
            // The timer gets both the full duration and the seconds left; for example, a 1.5-hour
            // research gives a duration of 5400.
            widgetView.SetTimer(inProgressDuration, timeLeft);

            // The commander card is rebuilt from the assigned character on each check.
            var cardModel = new BaseCardControllerModel(character);
            cardController.Initialize(cardModel);
        }
        else
        {
            //No In Progress
            UnsetWidget();
        }
    }

    public void OnCountDownFinished()
    {
        CheckInProgressUIStatus();
    }

    /// <summary>
    /// Re-initializes the existing nodes instead of drawing new ones. It walks the same GetRows
    /// order DrawResearchTree used and skips empty slots, so itemIndex lines up with nodeList only
    /// while the items keep the layout they were drawn with.
    /// </summary>
    public void RefreshScreen()
    {
        var items = _researchService.GetTreeItems(_modelData.research.Id);

        var itemIndex = 0;

        foreach (var row in GetRows(items))
        {
            for (var i = 0; i < row.Length; i++)
            {
                var research = row[i];
                if (research == null)
                {
                    continue;
                }

                var status = GetTreeStatus(research);
                nodeList[itemIndex].Initialize(research, status, OnCellClicked);
                itemIndex++;
            }
        }

        CheckInProgressUIStatus();
    }

    /// <summary>
    /// Claim-only form of the first case in CheckInProgressUIStatus: it claims a finished research
    /// but leaves the widget untouched.
    /// </summary>
    public void UpdateNodes()
    {
        var researchInProgress = _researchService.GetResearchInProgress(_modelData.research.Id);
        var timeLeft = GetResearchTimeLeft(researchInProgress);
        if (timeLeft > Const.INVALID_TIME_LEFT && timeLeft <= 0)
        {
            // Research is ready to be claimed 
            StartLoading();
            _researchService.CompleteResearch<ResearchCompleteResponse>(researchInProgress, OnCompleteResearchSuccess,
                OnCompleteResearchError);
        }
    }

    /// <summary>
    /// Ignores clicks while any research in this tree is running. Otherwise it marks the node
    /// selected and fills the widget with the node's icon, localized name and description, a
    /// collection action, and whether the node is locked.
    /// </summary>
    public void OnCellClicked(IResearch research)
    {
        var researchInProgress = _researchService.GetResearchInProgress(_modelData.research.Id);
        if (researchInProgress != 0)
        {
            // No changes allowed on tree when researching is in progress.
            return;
        }

        SelectCell(research);

        // Collection button
        var onCollectionClick = (System.Action) delegate
        {
            var charList = _characterService.GetPlayerCardsWithPredicate(character => GetCharacterLevelUpCostPredicate(character, research));

            _popupService.Push(
                _popupRequestService.GetPlayerCollectionPopup(
                    "PlayerCollectionPopup",
                    charList,
                    true,
                    "MasteryTree",
                    OnCardClicked,
                    null
                ));
        };

        var researchStatus = GetTreeStatus(research);
        widgetView.SetSelectedNode(research.IconImage, _localizationService.GetStringForKey(research.NameLK),
            _localizationService.GetStringForKey(research.DescLK), onCollectionClick, researchStatus== MasteryNodeState.Locked);
    }

    /// <summary>
    /// Stores the selection and passes it to every node's SetSelected; null clears it.
    /// </summary>
    void SelectCell(IResearch research)
    {
        selectedResearch = research;
        for (int i = 0, length = nodeList.Count; i < length; i++)
            nodeList[i].SetSelected(research);
    }

    /// <summary>
    /// A commander with no assigned research starts the selected research. A commander busy
    /// elsewhere gets an error popup whose OK reopens the selected node. If either the other
    /// research or the selection is missing, nothing happens.
    /// </summary>
    void OnCardClicked(ICharacterProfileStats character)
    {
        var charId = character.Id;

        // is char already assigned?
        var otherResearchId = _researchService.GetAssignedResearch(charId);
        selectedCharacterName = character.LocalizedName;
        if (otherResearchId == Const.NO_RESEARCH_IN_PROGRESS)
        {
            StartResearch(charId);
        }
        else
        {
            var research = _researchService.GetResearchById(otherResearchId);
            if (research != null && selectedResearch != null)
            {
                // Show popup saying that the commander is being used by another research
                var request = _popupRequestService.GetSimpleOKErrorPopup(
                    "StandardPopup",
                    _localizationService.GetStringForKey("research_confirm_card_used_title"),
                    _localizationService.GetStringForKey("research_confirm_card_used_message", selectedCharacterName),
                    () => { OnCellClicked(selectedResearch); }
                );

                _popupService.Push(request);
            }
        }
    }

    /// <summary>
    /// selectedResearch.Id is read before SelectCell(null) clears it. The selection is dropped at
    /// once while the request is still pending.
    /// </summary>
    void StartResearch(long charId)
    {
        StartLoading();
        _researchService.StartResearch<BaseResponse>(selectedResearch.Id, charId, OnStartResearchSuccess, OnStartResearchError);
        SelectCell(null);
    }

    void OnCollectionPopupClosed()
    {
        SelectCell(null);
    }

    /// <summary>
    /// Acts only while a research is running. Cancel is sent only after the player accepts the
    /// confirmation, and it uses the id read when the button was clicked.
    /// </summary>
    public void OnCancelButtonClicked()
    {
        var researchInProgress = _researchService.GetResearchInProgress(_modelData.research.Id);
        if (researchInProgress != 0)
        {
            var request = _popupRequestService.GetYesNoPopup(
                "StandardPopup",
                _localizationService.GetStringForKey("research_confirm_cancel_title"),
                _localizationService.GetStringForKey("research_confirm_cancel_message"),
                () =>
                {
                    StartLoading();
                    _researchService.CancelResearch<BaseResponse>(researchInProgress, OnCancelResearchSuccess,
                        OnCancelResearchError);
                },
                null, MessageType.Confirmation, "loc_generic_accept", "loc_generic_cancel"
            );

            _popupService.Push(request);
        }
    }

    /// <summary>
    /// Locked unless the service reports the node unlocked. After that, order matters. A node the
    /// service reports complete is Mastered whatever its time left. Otherwise, time left above zero
    /// is InProgress, time left between INVALID_TIME_LEFT (exclusive) and zero is Complete, and
    /// anything else is Open.
    /// </summary>
    MasteryNodeState GetTreeStatus(IResearch research)
    {
        var unlocked = _researchService.IsResearchUnlocked(research.Id);
        if (unlocked)
        {
            var researchStatus = GetResearchTimeLeft(research.Id);
            if (_researchService.IsResearchComplete(research.Id))
            {
                return MasteryNodeState.Mastered;
            }
            if (researchStatus > 0)
            {
                return MasteryNodeState.InProgress;
            }
            if (researchStatus > Const.INVALID_TIME_LEFT)
            {
                return MasteryNodeState.Complete;
            }

            return MasteryNodeState.Open;
        }

        return MasteryNodeState.Locked;
    }

    /// <summary>
    /// Time left is measured against the current server time converted to a DateTime, not against
    /// the device clock.
    /// </summary>
    double GetResearchTimeLeft(long researchInProgress)
    {
        var now = ServerTime.UnixTimeStampToDateTime(ServerTime.CurrentServerUnixTime);
        return _researchService.GetResearchTimeLeft(researchInProgress, now);
    }

    void UnsetWidget()
    {
        widgetView.UnsetNode();
    }

    /// <summary>
    /// InputType 2 keeps only characters whose CardClass equals research.Input. Any other input
    /// type, for example 1, lets every character through.
    /// </summary>
    bool GetCharacterLevelUpCostPredicate(ICharacterProfileStats character, IResearch research)
    {
        return research.InputType != 2 ||
            character.CardClass == research.Input;
    }

    #endregion
}
