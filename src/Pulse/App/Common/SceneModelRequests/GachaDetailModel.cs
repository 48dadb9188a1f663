/*
 * Holds the gamer gacha shown by the gacha detail scene, with fixed navigation flags that show
 * only the menu button. GachaInstanceSpinned starts false and has a public setter, so a spin can
 * be marked on the shared model. The request model keeps its own typed reference to the same
 * content object.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.Domain.GachaModule.Models;
using UnityEngine;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class GachaDetailModel : BaseNavigationSceneModel
    {
        public IGamerGacha GamerGacha { get; private set; }
        public bool GachaInstanceSpinned { get; set; }

        public GachaDetailModel(IGamerGacha gamerGacha)
            : base(showHeader: false, showBackButton: false, showFooter: false, showMenuButton: true, showQuestButton: false)
        {
            GamerGacha = gamerGacha;
            GachaInstanceSpinned = false;
        }
    }

    public class GachaDetailSceneRequestModel : BaseNavigationSceneRequestModel<GachaDetailModel>
    {
        public GachaDetailModel GachaDetailModel { get; private set; }
        public GachaDetailSceneRequestModel(string name, SceneRequestType type, GachaDetailModel content) : base(name, type, content)
        {
            GachaDetailModel = content;
        }
    }

}
