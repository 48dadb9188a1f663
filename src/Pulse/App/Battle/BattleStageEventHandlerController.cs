using System.Collections.Generic;
using BridaFen.Pulse.Domain.StageModule.Constants;
using static BridaFen.Pulse.Domain.StageModule.Constants.StageConstants;

namespace BridaFen.Pulse.App.Battle
{
    public class BattleStageEventHandlerController : AbstractStageEventHandlerController
    {
        /// <summary>
        /// Create a dictionary of stage event handlers and configure them.
        /// </summary>
        /// <param name="controller">The controller used to create the dictionary of stage event handlers.</param>
        protected override Dictionary<StageEventType, AbstractStageEventHandler> CreateStageEventHandlerDictionary(object controller)
        {
            // CLEAR_STAGE and FAIL_STAGE each get their own instance of the clear handler. Event
            // types left out of this table have no handler in the battle scene.
            var stageEventHandlerDictionary = new Dictionary<StageEventType, AbstractStageEventHandler>()
            {
                 { StageEventType.BATTLE, SetStageEventHandler(new BattleSceneBattleStageEventHandler(), controller)},
                 { StageEventType.CLEAR_STAGE      , SetStageEventHandler(new BattleSceneClearStageEventHandler(), controller)},
                 { StageEventType.FAIL_STAGE, SetStageEventHandler(new BattleSceneClearStageEventHandler(), controller)},
                 { StageEventType.STAR_DIALOG      , SetStageEventHandler(new BattleSceneStartDialogStageEventHandler(), controller)               },
                 { StageEventType.REWARD_CUTIN      , SetStageEventHandler(new BattleSceneRewardStageEventHandler(), controller)               },
                 { StageEventType.CHARACTER_CUTIN      , SetStageEventHandler(new BattleSceneCharacterStageEventHandler(), controller)               },
                 { StageEventType.CONTINUE_POPUP      , SetStageEventHandler(new BattleSceneContinueStageEventHandler(), controller)               },
                 { StageEventType.RANDOM_DROP_CUTIN      , SetStageEventHandler(new BattleSceneDropStageEventHandler(), controller)               }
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
            // Sets the controller on the handler before it goes into the dictionary.
            eventHandler.SetStageEventHandlerController(controller);
            return eventHandler;
        }

    }
}
