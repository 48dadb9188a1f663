/*
 * Carries the data a battle-preparation scene needs (stage id, difficulty, battle type and
 * opponent gamer tag) inside a scene request. The model hides the header, back button, footer and
 * quest button and shows only the menu button. Unlike the navigation requests, this request marks
 * the current scene with DisableAll rather than DestroyAll.
 */
using BridaFen.MVP.Scenes.Messages;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.App.Common.SceneModelRequests
{
    public class BattlePrepSceneModel : BaseNavigationSceneModel
    {
        public BattlePrepSceneModel(int gamerStageId, long difficulty, BattleConstants.BattleType battleType, string opponentGamerTag) : base(false, false, false, true, false)
        {
            GamerStageId = gamerStageId;
            Difficulty = difficulty;
            BattleType = battleType;
            OpponentGamerTag = opponentGamerTag;
        }

        public int GamerStageId
        {
            get;
            private set;
        }
        public long Difficulty
        {
            get;
            private set;
        }
        public BattleConstants.BattleType BattleType
        {
            get;
            private set;
        }

        public string OpponentGamerTag
        {
            get;
            private set;
        }
    }

    public class BattlePrepSceneRequestModel : SceneRequestModel<BattlePrepSceneModel>
    {
        /// <summary>
        /// Public reference to the same model passed to the base constructor.
        /// </summary>
        public BattlePrepSceneModel _content;

        public BattlePrepSceneRequestModel(string name, BattlePrepSceneModel content) : base(name, content)
        {
            _content = content;
            _actionOnCurrent = ActionOnCurrentScene.DisableAll;
        }
    }
}
