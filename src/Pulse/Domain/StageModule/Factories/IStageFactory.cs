/*
 * Builds the gamer's stages for one region and difficulty from a GamerProgress, in the same
 * IGamerStage[] shape that IStageRepository.GetStagesForRegion returns.
 */
using BridaFen.Pulse.Domain.GamerModule;

using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.StageModule.Constants;

namespace BridaFen.Pulse.Domain.StageModule.Factories {
  public interface IStageFactory {
    IGamerStage[] BuildStages(GamerProgress progress, long regionId, long difficulty);
  }
}
