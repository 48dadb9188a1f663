/*
 * Pairs the navigation flags with a battle type and an untyped data object for the battle scene.
 * It wraps them in a navigation request that inherits the DestroyAll default for the current
 * scene.
 */
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class BattleSceneModel : BaseNavigationSceneModel
    {
        public object dataObject;
        /// <summary>
        /// Starts as NONE, but the constructor always overwrites it with its argument.
        /// </summary>
        public BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants.BattleType battleType = BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants.BattleType.NONE;

        /// <summary>
        /// Flag arguments go to the base constructor in its order: header, back, footer, menu,
        /// quest.
        /// </summary>
        public BattleSceneModel(BattleConstants.BattleType battleType
                              , object dataObject
                              , bool showHeader
                              , bool showBackButton
		                      , bool showFooter
		                      , bool showMenuButton
                              , bool showQuestButton)

			: base(showHeader, showBackButton, showFooter, showMenuButton, showQuestButton)
        {
            this.battleType = battleType;
            this.dataObject = dataObject;
        }
    }

    public class BattleSceneRequestModel : BaseNavigationSceneRequestModel<BattleSceneModel>
    {
        public BattleSceneRequestModel(string name, SceneRequestType type, BattleSceneModel content) : base(name, type, content)
        {
            // Holds the same instance as the inherited content property; assigning either one
            // later does not update the other.
            this.BattleSceneModel = content;
        }

        public BattleSceneModel BattleSceneModel
        {
            get;
            set;
        }
    }
}
