/*
 * Carries the data a card summary scene needs: a list of character ids, which one to show, a class
 * boost and the five navigation flags passed to the base model. The request model wraps it and
 * sets actionOnCurrentScene to Disable.
 */
using System.Collections.Generic;
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class CardSummaryModel : BaseNavigationSceneModel
    {
        public List<long> characterIds;
        /// <summary>
        /// Stored as given, with no bounds check against characterIds.
        /// </summary>
        public int characterToShow;
        public IClassBoost classBoost;

        public CardSummaryModel(List<long> sortedCharacterIds, int characterToShow, IClassBoost classBoost, bool showHeader, bool showBackButton, bool showFooter, bool showMenuButton, bool showQuestButton)
            : base(showHeader, showBackButton, showFooter, showMenuButton, showQuestButton)
        {
            this.characterToShow = characterToShow;
            // The list reference is kept, not copied, so later changes the caller makes to it show
            // through.
            this.characterIds = sortedCharacterIds;
            this.classBoost = classBoost;
        }
    }

    public class CardSummaryRequestModel : BaseNavigationSceneRequestModel<CardSummaryModel>
    {
        public CardSummaryRequestModel(string name, SceneRequestType type, CardSummaryModel content)
            : base(name, type, content)
        {
            actionOnCurrentScene = ActionOnCurrentScene.Disable;
        }
    }
}
