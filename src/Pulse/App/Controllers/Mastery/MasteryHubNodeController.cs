/*
 * Fills and drives one research-tree node on the mastery hub. Initialize stores the tree and two
 * callbacks, then RefreshNodeController asks the research service for the tree's items, counts the
 * completed ones, works out the time for the research in progress and passes everything to the
 * view. The view reports clicks and the end of the countdown back through private handlers. These
 * either forward to the stored callbacks or play an error sound and show an unlock hint.
 * RefreshNodeController can be called again with a new state to redraw the node.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Zenject;

using BridaFen.Supernova.Client;

using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.Domain.ResearchModule.Constants;
using BridaFen.Pulse.Domain.ResearchModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.Mastery;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.App.Controllers.Common;

namespace BridaFen.Pulse.App.Controllers.Mastery
{
    public class MasteryHubNodeController : MonoBehaviour
    {
        [SerializeField]
        private MasteryHubNodeView nodeView;
        [SerializeField]
        private MasteryNodeState nodeState;
        [SerializeField]
        private ProductTypeDynamicSpriteController reward;

        [Inject]
        private IPopupService               _popupService;
        [Inject]
        private IPopupRequestService        _popupRequestService;
        [Inject]
        private IResearchService            _researchService;
        [Inject]
        private ILocalizationService        _localizationService;

        /// <summary>
        /// Either callback may be null; the handlers check before calling.
        /// </summary>
        private Action<IResearchTree>       onClickAction;
        private Action<IResearchTree, MasteryHubNodeController> onTimerCountdownFinished;

        private IResearchTree researchTree;

        public void Initialize(IResearchTree researchTree, MasteryNodeState nodeState, Action<IResearchTree> onClickAction, Action<IResearchTree, MasteryHubNodeController> onTimerCountdownFinished)
        {
            this.researchTree               = researchTree;
            this.onClickAction              = onClickAction;
            this.onTimerCountdownFinished   = onTimerCountdownFinished;

            RefreshNodeController(nodeState);
        }

        /// <summary>
        /// For the Empty state no service calls are made, and the view gets the "Empty" name, zero
        /// counts and INVALID_TIME_LEFT for both times.
        /// </summary>
        public void RefreshNodeController(MasteryNodeState nodeState)
        {
            this.nodeState  = nodeState;

            long commandId      = 0;
            string treeImageId  = string.Empty;
            string nodeName     = "Empty";
            int completedItems  = 0;
            int treeItems       = 0;

            double currentTimeLeft = Const.INVALID_TIME_LEFT;
            double maxTimeLeft = Const.INVALID_TIME_LEFT;

            if (nodeState != MasteryNodeState.Empty)
            {

                long researchId                    = _researchService.GetResearchInProgress(researchTree.Id);
                List<IResearch> researchItemsList  = _researchService.GetTreeItems(researchTree.Id);
                treeItems = researchItemsList.Count;

                string treeName = _localizationService.GetStringForKey(researchTree.NameLK);
                nodeName        = treeName;
                treeImageId     = researchTree.TreeBgImageId;

                // An item that is complete is counted and never treated as the running one, so the
                // time values come only from an unfinished item whose id matches the research in
                // progress.
                foreach (IResearch r in researchItemsList)
                {

                    if (_researchService.IsResearchComplete(r.Id))
                    {
                        completedItems++;
                    }
                    else if (r.Id == researchId)
                    {

                        DateTime currentTime    = ServerTime.UnixTimeStampToDateTime(ServerTime.CurrentServerUnixTime);
                        currentTimeLeft         = _researchService.GetResearchTimeLeft(researchTree, currentTime);
                        // Duration is multiplied by 3600, so 2 becomes 7200; this is the full span
                        // shown against currentTimeLeft.
                        maxTimeLeft             = (r.Duration * 60.0 * 60.0);
                    }
                }

                // The commander lookup runs only for Complete or InProgress; other states keep
                // commandId at 0.
                if ((nodeState == MasteryNodeState.Complete) || (nodeState == MasteryNodeState.InProgress))
                {

                    long researchInProgress = _researchService.GetResearchInProgress(researchTree.Id);
                    commandId = _researchService.GetAssignedCommander(researchInProgress);
                }
            }

            // nodeView is serialized, so if it is unassigned the data is computed but nothing is
            // shown.
            if (nodeView != null)
                nodeView.Initialize(nodeName, completedItems, treeItems, treeImageId, commandId, nodeState, currentTimeLeft, maxTimeLeft, OnNodeClicked, OnTimerCountdownFinished);
        }

        private void OnTimerCountdownFinished()
        {

            if (onTimerCountdownFinished != null)
                onTimerCountdownFinished(researchTree, this);
        }

        /// <summary>
        /// Only nodes that are neither Locked nor Empty and have a callback forward the click.
        /// Every other case plays the error sound and pushes a popup built from the tree's unlock
        /// requirement key.
        /// </summary>
        private void OnNodeClicked()
        {

            if (nodeState != MasteryNodeState.Locked && nodeState != MasteryNodeState.Empty && onClickAction != null)
            {

                AudioTriggerExtensions.PlaySfx(AudioTrigger.Selection);
                onClickAction(researchTree);
            }
            else
            {

                AudioTriggerExtensions.PlaySfx(AudioTrigger.Error);
                _popupService.Push(_popupRequestService.GetResearchTreeUnlockHintPopup("loc_research_tree_locked", researchTree.ResearchUnlockReqLK), LoadingType.TimeBasedSpinnerOverlay);
            }
        }
    }
}
