using System.Collections.Generic;
using BridaFen.Pulse.Domain.StageModule.Constants;
using static BridaFen.Pulse.Domain.StageModule.Constants.StageConstants;

namespace BridaFen.Pulse.App.Battle
{
    public class MapStageEventHandlerController : AbstractStageEventHandlerController
    {
        /// <summary>
        /// Create a dictionary of stage event handlers and configure them.
        /// </summary>
        /// <param name="controller">The controller used to create the dictionary of stage event handlers.</param>
        protected override Dictionary<StageEventType, AbstractStageEventHandler> CreateStageEventHandlerDictionary(object controller)
        {
            // Only start and battle events are mapped for the map scene, and both handlers do
            // nothing.
            var stageEventHandlerDictionary = new Dictionary<StageEventType, AbstractStageEventHandler>()
            {
#region Stage Event Handlers Map Scene
                { StageEventType.START_STAGE, SetStageEventHandler(new MapSceneStartStageEventHandler(), controller)},
                { StageEventType.BATTLE      , SetStageEventHandler(new MapSceneBattleStageEventHandler(), controller)               }
#endregion
            };
            return stageEventHandlerDictionary;
        }

        /// <summary>
        /// Set the stage event handler's controller and return the handler set with it.
        /// </summary>
        /// <param name="eventHandler">The stage event handler to be set.</param>
        /// <param name="controller">The stage event handler controller into set.</param>
        /// <returns>Handler set with controller.</returns>
        private AbstractStageEventHandler SetStageEventHandler(AbstractStageEventHandler eventHandler, object controller)
        {
            // Sets the handler's controller and returns the same handler so it can go straight
            // into the initializer.
            eventHandler.SetStageEventHandlerController(controller);
            return eventHandler;
        }
    }
}
