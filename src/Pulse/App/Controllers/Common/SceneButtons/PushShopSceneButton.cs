using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Enums;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons
{
    /// <summary>
    /// To allow for the creation of a 'shop' button for the editing decks scene
    /// </summary>
    public class PushShopSceneButton : BasePushSceneButton<ShopSceneRequestModel>
    {

        /// <summary>
        /// Scene name handed to the base button to open the shop.
        /// </summary>
        public override string SceneName => "ShopScene";

        /// <summary>
        /// The shop loads on the same screen.
        /// </summary>
        protected override LoadingType loadingType => LoadingType.SameScreen;
    }
}
