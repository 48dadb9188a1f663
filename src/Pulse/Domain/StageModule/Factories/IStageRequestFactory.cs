/*
 * Creates a request body of a caller-chosen class T from the stage values that
 * IStageRepository.InitStage also takes.
 */
namespace BridaFen.Pulse.Domain.StageModule.Factories {
  using BridaFen.Pulse.Domain.Models;
  using BridaFen.Pulse.Domain.Networking.Responses;

  public interface IStageRequestFactory {

    T CreatePostDataRequest<T>(int stageId, int deckId, long difficulty, bool raiding, int stageAltMode = 0) where T : class;

  }

}
