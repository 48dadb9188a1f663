/*
 * Returns a region's stages at one difficulty by handing off to the given progress object's
 * GetAvailableStages. The factory itself keeps no state.
 */
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Domain.StageModule.Factories
{
    public class StageFactory : IStageFactory
    {
        public StageFactory()
        {
        }

        public BridaFen.Pulse.Domain.GamerModule.IGamerStage[] BuildStages(BridaFen.Pulse.Domain.GamerModule.GamerProgress progress, long regionId, long difficulty)
        {
            return progress.GetAvailableStages(regionId, difficulty);
        }
    }
}
