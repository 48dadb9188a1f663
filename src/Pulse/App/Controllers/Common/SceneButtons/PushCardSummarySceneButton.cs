/*
 * Pushes the card summary scene with a plain request model, passing the character id and the
 * sorted character list as arguments; the OnClick override only defers to the base push.
 */
using System.Collections.Generic;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GamerModule.Services;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons {
    public class PushCardSummarySceneButton : BasePushSceneButton<SceneRequestModel> {
        public long characterId;
        public List<long> sortedCharacter;

        public override string SceneName { get { return "CardSummaryScene"; } }
        public override object[] Args { get { return new object[] { characterId, sortedCharacter }; } }

        protected override void OnClick() {
            base.OnClick();
        }
    }
}
