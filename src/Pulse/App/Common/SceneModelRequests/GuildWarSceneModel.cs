/*
 * Carries no data beyond fixed navigation flags: header, back button and quest button on, footer
 * and menu button off. The request model keeps a read-only typed reference to the content and sets
 * DisableAll as the action on the current scene.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using UnityEngine;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class GuildWarSceneModel : BaseNavigationSceneModel
    {
        public GuildWarSceneModel() : base(showHeader: true, showBackButton: true, showFooter: false, showMenuButton: false, showQuestButton: true)
        {
        }
    }

    public class GuildWarSceneRequestModel : BaseNavigationSceneRequestModel<GuildWarSceneModel>
    {
        public GuildWarSceneModel GuildWarSceneModel { get; private set; }

        public GuildWarSceneRequestModel(string name, SceneRequestType type, GuildWarSceneModel content)
            : base(name, type, content)
        {
            GuildWarSceneModel = content;
            _actionOnCurrent = ActionOnCurrentScene.DisableAll;
        }
    }
}
