/*
 * Carries only caller-chosen navigation flags for the PvP prizes scene. The request model keeps a
 * settable typed reference to that content and sets DisableAll as the action on the current scene;
 * nothing else is configured.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class PvpPrizesSceneModel : BaseNavigationSceneModel
    {
        public PvpPrizesSceneModel(bool showHeader, bool showBackButton, bool showFooter, bool showMenuButton, bool showQuestButton)
            : base(showHeader, showBackButton, showFooter, showMenuButton, showQuestButton)
        {
        }
    }

    public class PvpPrizesSceneRequestModel : BaseNavigationSceneRequestModel<PvpPrizesSceneModel>
    {
        public PvpPrizesSceneModel PvpPrizesSceneModel { get; set; }

        public PvpPrizesSceneRequestModel(string name, SceneRequestType type, PvpPrizesSceneModel content)
            : base(name, type, content)
        {
            PvpPrizesSceneModel = content;
            _actionOnCurrent = ActionOnCurrentScene.DisableAll;
        }
    }
}
