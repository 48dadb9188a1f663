/*
 * Ids of the stage, region and world, with a cleared flag and a first-clear flag for each of the
 * three.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Supernova.Client;

namespace BridaFen.Pulse.Domain.StageModule {

  public interface IClearStageResult {

    long StageId { get; set; }

    long RegionId { get; set; }

    long WorldId { get; set; }

    bool StageCleared { get; set; }

    bool StageFirstClear { get; set; }

    bool RegionCleared { get; set; }

    bool RegionFirstClear { get; set; }

    bool WorldCleared { get; set; }

    bool WorldFirstClear { get; set; }

  }

}
