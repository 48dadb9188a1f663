/*
 * Passes caller-chosen navigation flags to the mastery hub scene and carries nothing else. The
 * request model forwards name, type and content to its base without setting a scene action or
 * keeping its own reference to the content.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class MasteryHubSceneModel : BaseNavigationSceneModel
    {
        public MasteryHubSceneModel(bool showHeader, bool showBackButton, bool showFooter, bool showMenuButton, bool showQuestButton)
            : base(showHeader, showBackButton, showFooter, showMenuButton, showQuestButton) { }
    }

    public class MasteryHubSceneRequestModel : BaseNavigationSceneRequestModel<MasteryHubSceneModel>
    {
        public MasteryHubSceneRequestModel(string name, SceneRequestType type, MasteryHubSceneModel content)
            : base(name, type, content)
        {
        }
    }
}
