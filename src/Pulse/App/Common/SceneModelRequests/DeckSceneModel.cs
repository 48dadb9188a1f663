/*
 * Packages a gamer's card collection, a deck size and a class boost for the deck scene, along with
 * the base navigation flags. The request model only forwards name, type and content to its base
 * and sets no scene action.
 */
using System.Collections.Generic;
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class DeckSceneModel : BaseNavigationSceneModel
    {
        public List<ICharacter> GamerCardsCollection;
        public int DeckSize;
        public IClassBoost ClassBoost;

        public DeckSceneModel(List<ICharacter> gamerCardsCollection, int deckSize, IClassBoost classBoost, bool showHeader, bool showBackButton, bool showFooter, bool showMenuButton, bool showQuestButton)
            : base(showHeader, showBackButton, showFooter, showMenuButton, showQuestButton)
        {
            // The collection list is stored by reference, so the scene sees later edits the caller
            // makes to it.
            GamerCardsCollection = gamerCardsCollection;
            DeckSize = deckSize;
            ClassBoost = classBoost;
        }
    }

    public class DecksSceneRequestModel : BaseNavigationSceneRequestModel<DeckSceneModel>
    {
        public DecksSceneRequestModel(string name, SceneRequestType type, DeckSceneModel content)
            : base(name, type, content)
        {
        }
    }
}
