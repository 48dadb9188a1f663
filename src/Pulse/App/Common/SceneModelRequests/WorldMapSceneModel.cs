/*
 * Fixes the world map's navigation flags to show the header, back button, footer and quest button,
 * with the menu button hidden. The request model only forwards name, type and content to its base.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class WorldMapSceneModel : BaseNavigationSceneModel
    {
        public WorldMapSceneModel() : base(showHeader: true, showBackButton: true, showFooter: true, showMenuButton: false, showQuestButton: true)
        {
        }
    }

    public class WorldMapSceneRequestModel : BaseNavigationSceneRequestModel<WorldMapSceneModel>
    {
        public WorldMapSceneRequestModel(string name, SceneRequestType type, WorldMapSceneModel content)
            : base(name, type, content)
        {
        }
    }
}
