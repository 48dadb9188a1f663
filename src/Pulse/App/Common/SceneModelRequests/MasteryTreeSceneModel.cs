/*
 * Carries a research tree and caller-chosen navigation flags to the mastery tree scene. The
 * request model only forwards its arguments to the base and sets no scene action.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class MasteryTreeSceneModel : BaseNavigationSceneModel
    {
        /// <summary>
        /// A public field, so any holder of the model can replace the tree after construction.
        /// </summary>
        public IResearchTree research;

        public MasteryTreeSceneModel(IResearchTree research, bool showHeader, bool showBackButton, bool showFooter, bool showMenuButton, bool showQuestButton)
            : base(showHeader, showBackButton, showFooter, showMenuButton, showQuestButton)
        {
            this.research = research;
        }
    }

    public class MasteryTreeSceneRequestModel : BaseNavigationSceneRequestModel<MasteryTreeSceneModel>
    {
        public MasteryTreeSceneRequestModel(string name, SceneRequestType type, MasteryTreeSceneModel content)
            : base(name, type, content)
        {
        }
    }
}
