/*
 * Carries the navigation flags and the selected radio menu type for the PvP main scene. The type
 * starts at NONE and has a public setter, so the scene can record a selection on the model. The
 * request model keeps a settable typed reference and sets DisableAll on the current scene.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.Domain.Services;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class PvpMainSceneModel : BaseNavigationSceneModel
    {
        public PvpMainRadioMenuType CurrentPvpMainRadioMenuType { get; set; }

        public PvpMainSceneModel(bool showHeader, bool showBackButton, bool showFooter, bool showMenuButton, bool showQuestButton)
            : base(showHeader, showBackButton, showFooter, showMenuButton, showQuestButton)
        {
            CurrentPvpMainRadioMenuType = PvpMainRadioMenuType.NONE;
        }
    }

    public class PvpMainSceneRequestModel : BaseNavigationSceneRequestModel<PvpMainSceneModel>
    {
        public PvpMainSceneModel PvpMainSceneModel { get; set; }

        public PvpMainSceneRequestModel(string name, SceneRequestType type, PvpMainSceneModel content)
            : base(name, type, content)
        {
            PvpMainSceneModel = content;
            _actionOnCurrent = ActionOnCurrentScene.DisableAll;
        }
    }
}
