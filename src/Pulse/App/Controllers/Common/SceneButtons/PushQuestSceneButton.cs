/*
 * Pushes the quest scene with a black-screen load, passing the inspector-set tab index as its only
 * argument; the editor limits it to -1 through 2.
 */
using UnityEngine;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons {
    public class PushQuestSceneButton : BasePushSceneButton<QuestSceneRequestModel> {

        [Range(-1, 2), SerializeField]
        int selectedTab = -1;

        public override string SceneName { get { return "QuestScene"; } }
        protected override LoadingType loadingType { get { return LoadingType.BlackScreen; } }
        public override object[] Args { get { return new object[] { selectedTab }; } }
    }
}
