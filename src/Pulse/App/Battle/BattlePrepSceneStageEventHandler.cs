using System.Collections.Generic;
using BridaFen.Pulse.Domain.StageModule.Constants;
using static BridaFen.Pulse.Domain.StageModule.Constants.StageConstants;

namespace BridaFen.Pulse.App.Battle
{
    /// <summary>
    /// 戦闘シーンステージイベント生成とハンドラーコントローラ
    /// </summary>
    public class BattlePrepSceneStageEventHandler : AbstractStageEventHandlerController
    {
        /// <summary>
        /// Create a dictionary of stage event handlers and configure them.
        /// </summary>
        /// <param name="controller">The controller used to create the dictionary of stage event handlers.</param>
        protected override Dictionary<StageEventType, AbstractStageEventHandler> CreateStageEventHandlerDictionary(object controller)
        {
            // Both keys get their own handler instance of the same type, so either event sends the
            // player to the battle scene. Duplicate keys in this initializer would throw when it
            // runs.
            var stageEventHandlerDictionary = new Dictionary<StageEventType, AbstractStageEventHandler>()
            {
                { StageEventType.START_STAGE, SetStageEventHandler(new BattlePrepSceneBattleStageEventHandler(), controller)},
                { StageEventType.BATTLE      ,       SetStageEventHandler(new BattlePrepSceneBattleStageEventHandler(), controller)               },
            };
            return stageEventHandlerDictionary;
        }

        /// <summary>
        /// Set the stage event handler's controller and return the handler set with it.
        /// </summary>
        /// <param name="eventHandler">The stage event handler to be set.</param>
        /// <param name="controller">The stage event handler controller into set.</param>
        /// <returns>Handler set with controller.</returns>
        private AbstractStageEventHandler SetStageEventHandler(AbstractStageEventHandler eventHandler,
            object controller)
        {
            // The handler must have its controller set before it is used, because Execute works
            // through that controller.
            eventHandler.SetStageEventHandlerController(controller);
            return eventHandler;
        }
    }
}
