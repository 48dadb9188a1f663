/*
 * Opens the guild edit scene in creation mode with a black-screen load. Its arguments are a null
 * guild, the current gamer's nickname as the officer name, and a creation flag of true. They are
 * built again from the gamer service each time Args is read.
 */
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.Services;
using Zenject;
using BridaFen.GuildModule.Models;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons {
    public class PushGuildCreationSceneButton : BasePushSceneButton<GuildEditSceneRequestModel> {

        [Inject]
        IGamerService _gamerService;

        public override string SceneName { get { return "GuildEditScene"; } }
        protected override LoadingType loadingType { get { return LoadingType.BlackScreen; } }

        public override object[] Args { 
            get {
                IGuild guild = null;
                string officerGamerName = _gamerService.GetCurrentGamer().Nickname;
                bool isCreation = true;
                
                return new object[] { guild, officerGamerName, isCreation };
            } 
        }
    }
}
