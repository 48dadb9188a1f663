/*
 * Configures the quest scene so the menu button is the only navigation element shown. It holds a
 * startTabIdx that callers may set after construction. The request model keeps a read-only typed
 * reference and sets DisableAll on the current scene.
 */
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using UnityEngine;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class QuestSceneModel : BaseNavigationSceneModel
    {
        /// <summary>
        /// -1 until a caller assigns another value.
        /// </summary>
        public int startTabIdx = -1;
        
        public QuestSceneModel() : base(showHeader: false, showBackButton: false, showFooter: false, showMenuButton: true, showQuestButton: false)
        {
        }
    }

    public class QuestSceneRequestModel : BaseNavigationSceneRequestModel<QuestSceneModel>
    {
        public QuestSceneModel QuestSceneModel { get; private set; }

        public QuestSceneRequestModel(string name, SceneRequestType type, QuestSceneModel content)
            : base(name, type, content)
        {
            QuestSceneModel = content;
            _actionOnCurrent = ActionOnCurrentScene.DisableAll;
        }
    }
}
