/*
 * Sets up one research item's node inside a mastery tree. Initialize stores the item, state and
 * click callback, builds a quantity label from the item's effect type and hands it all to the
 * view. SetSelected highlights the node when the given research is this item. Open clicks play the
 * selection sound and call back, Locked clicks play the error sound but still call back, and any
 * other state only plays the error sound.
 */
using UnityEngine;

using Zenject;

using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ResearchModule.Constants;
using BridaFen.Pulse.Domain.ResearchModule.Services;
using BridaFen.Pulse.Domain.RewardModule.Services;
using System;
using BridaFen.Pulse.Presentation.Views.Mastery;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;

namespace BridaFen.Pulse.App.Controllers.Mastery
{
    public class MasteryTreeNodeController : MonoBehaviour
    {

        [Inject]
        private IRewardService              _rewardService;

        [SerializeField]
        private MasteryTreeNodeView nodeView;
        [SerializeField]
        private MasteryNodeState nodeState;

        private Action<IResearch>           onClickAction;

        private IResearch                   researchTree;

        public void Initialize(IResearch researchTree, MasteryNodeState nodeState, Action<IResearch> onClickAction)
        {

            this.nodeState      = nodeState;
            this.researchTree   = researchTree;
            this.onClickAction  = onClickAction;

            // Effect types not listed below leave the label empty.
            string rewardQuantity = string.Empty;
            switch (researchTree.EffectTypeEnum)
            {
                case ResearchConstants.EffectType.REWARD:
                    // For REWARD, EffectParam is a reward id; the label shows that reward's
                    // quantity, or stays empty if no reward is found.
                    IReward reward = _rewardService.GetFirstRewardById(researchTree.EffectParam);
                    if (reward != null)
                        rewardQuantity = string.Format("x{0}", reward.Quantity);
                    break;
                case ResearchConstants.EffectType.ENERGY:
                case ResearchConstants.EffectType.PVP_ENERGY:
                case ResearchConstants.EffectType.INVENTORY_CHAR:
                case ResearchConstants.EffectType.INVENTORY_GEAR:
                case ResearchConstants.EffectType.INVENTORY_SOUL:
                    // These types show EffectParam itself, so 5 becomes "x5".
                    rewardQuantity = string.Format("x{0}", researchTree.EffectParam);
                    break;
            }

            if (nodeView != null)
                nodeView.Initialize(researchTree.IconImage, rewardQuantity, nodeState, OnNodeClicked);
        }

        public void SetSelected(IResearch research)
        {

            // Unlike Initialize, this does not check nodeView for null.
            nodeView.SetSelected(research == researchTree, nodeState);
        }

        private void OnNodeClicked()
        {
            if(nodeState == MasteryNodeState.Open && onClickAction != null)
            {

                AudioTriggerExtensions.PlaySfx(AudioTrigger.Selection);
                onClickAction(researchTree);
            }
            else if ((nodeState == MasteryNodeState.Locked) && onClickAction != null)
            {
                AudioTriggerExtensions.PlaySfx(AudioTrigger.Error);
                onClickAction(researchTree);
            }
            else
            {
                AudioTriggerExtensions.PlaySfx(AudioTrigger.Error);
            }
        }
    }
}
