/*
 * Fixes the spire scene's navigation flags to show the header, back button, footer and quest
 * button and hide the menu button. The request model keeps a read-only typed reference to the
 * content and sets DisableAll on the current scene.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class SpireSceneModel : BaseNavigationSceneModel
    {
        public SpireSceneModel() : base(showHeader: true, showBackButton: true, showFooter: true, showMenuButton: false, showQuestButton: true)
        {
        }
    }

    public class SpireSceneRequestModel : BaseNavigationSceneRequestModel<SpireSceneModel>
    {
        public SpireSceneModel SpireSceneModel { get; private set; }

        public SpireSceneRequestModel(string name, SceneRequestType type, SpireSceneModel content)
            : base(name, type, content)
        {
            SpireSceneModel = content;
            _actionOnCurrent = ActionOnCurrentScene.DisableAll;
        }
    }
}
