/*
 * Describes what the gacha results scene shows, built either from a spun offer with its reward
 * results or from a plain list of character ids. Both constructors fix the navigation flags so
 * that only the menu button is shown. The request model derives from SceneRequestModel, takes only
 * a name and content, and keeps a typed reference to the content.
 */
using System.Collections.Generic;
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.RewardsModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class GachaResultsModel : BaseNavigationSceneModel
    {
        public IGamerGachaOffer GamerGachaOffer { get; private set; }
        public List<IRewardResult> GachaResults { get; private set; }
        public List<long> CharacterIds { get; private set; }
        public bool ShowRevealAll { get; private set; }
        public bool ShowCardDetailsPopup { get; private set; }
        /// <summary>
        /// Settable after construction, and 0 until set.
        /// </summary>
        public long MaximumRarityInGachaSpin { get; set; }

        /// <summary>
        /// Offer route: CharacterIds stays null, reveal-all is shown and the card details popup is
        /// not.
        /// </summary>
        public GachaResultsModel(IGamerGachaOffer gamerGachaOffer, List<IRewardResult> gachaResults) 
            : base(showHeader: false, showBackButton: false, showFooter: false, showMenuButton: true, showQuestButton: false)
        {
            GamerGachaOffer = gamerGachaOffer;
            GachaResults = gachaResults;

            ShowRevealAll = true;
            ShowCardDetailsPopup = false;
        }

		/// <summary>
		/// Id route: GamerGachaOffer and GachaResults stay null, so readers must know which
		/// constructor built the model.
		/// </summary>
		public GachaResultsModel(List<long> characterIds, bool showRevealAll, bool showCardDetailsPopups) 
			: base(showHeader: false, showBackButton: false, showFooter: false, showMenuButton: true, showQuestButton: false)
		{
            CharacterIds = characterIds;

			ShowRevealAll = showRevealAll;
			ShowCardDetailsPopup = showCardDetailsPopups;
		}
    }

    public class GachaResultsSceneRequestModel : SceneRequestModel<GachaResultsModel>
    {
        public GachaResultsModel GachaRevealModel { get; private set; }
        public GachaResultsSceneRequestModel(string name, GachaResultsModel content) : base(name, content)
        {
            GachaRevealModel = content;
        }
    }
}
