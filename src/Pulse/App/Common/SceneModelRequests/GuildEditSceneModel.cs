/*
 * Holds a guild, its leader's name and whether the scene is creating a guild rather than editing
 * one, plus the base navigation flags. The request model stores a typed reference to the content
 * and sets DisableAll as the action on the current scene.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.GuildModule.Models;
using BridaFen.Common;
using BridaFen.GuildModule;
using UnityEngine;
using BridaFen.Pulse.App;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class GuildEditSceneModel : BaseNavigationSceneModel
    {
        public IGuild Guild { get; private set; }
        public string GuildLeaderName { get; private set; }
        /// <summary>
        /// Fixed at construction, together with the Guild passed alongside it.
        /// </summary>
        public bool IsCreatingGuild { get; private set; }

        public GuildEditSceneModel(IGuild guild, string guildLeaderName, bool isCreatingGuild, bool showHeader, bool showBackButton, bool showFooter, bool showMenuButton, bool showQuestButton) 
            : base(showHeader, showBackButton, showFooter, showMenuButton, showQuestButton)
        {            
            Guild = guild;
            GuildLeaderName = guildLeaderName;
            IsCreatingGuild = isCreatingGuild;
        }        
    }

    public class GuildEditSceneRequestModel : BaseNavigationSceneRequestModel<GuildEditSceneModel>
    {
        /// <summary>
        /// Has a public setter, unlike the model's own properties, so the referenced model can be
        /// swapped after construction.
        /// </summary>
        public GuildEditSceneModel GuildEditSceneModel { get; set; }
        public GuildEditSceneRequestModel(string name, SceneRequestType type, GuildEditSceneModel content) : base(name, type, content)
        {
            this.GuildEditSceneModel = content;
            _actionOnCurrent = ActionOnCurrentScene.DisableAll;
        }
    }
}
