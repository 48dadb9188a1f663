/*
 * Star counts held by IClearStageEvent.Stars, split into earned and growth.
 */
namespace BridaFen.Pulse.Domain.StageModule {

  public interface IClearStageStar {

    int Earned { get; set; }

    int Growth { get; set; }

  }

}
