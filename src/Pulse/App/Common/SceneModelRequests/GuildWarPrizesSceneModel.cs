/*
 * Carries the guild war whose prizes the scene presents, together with navigation flags chosen by
 * the caller. The request model keeps a settable typed reference to that content and asks for
 * DisableAll on the current scene.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App;
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using UnityEngine;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class GuildWarPrizesSceneModel : BaseNavigationSceneModel
    {
        public IGuildWar GuildWar { get; private set; }

        public GuildWarPrizesSceneModel(IGuildWar guildWar, bool showHeader, bool showBackButton, bool showFooter, bool showMenuButton, bool showQuestButton)
            : base(showHeader, showBackButton, showFooter, showMenuButton, showQuestButton)
        {
            // Stored as given; no null check is made here.
            GuildWar = guildWar;
        }
    }

    public class GuildWarPrizesSceneRequestModel : BaseNavigationSceneRequestModel<GuildWarPrizesSceneModel>
    {
        public GuildWarPrizesSceneModel GuildWarPrizesSceneModel { get; set; }

        public GuildWarPrizesSceneRequestModel(string name, SceneRequestType type, GuildWarPrizesSceneModel content)
            : base(name, type, content)
        {
            GuildWarPrizesSceneModel = content;
            _actionOnCurrent = ActionOnCurrentScene.DisableAll;
        }
    }
}
