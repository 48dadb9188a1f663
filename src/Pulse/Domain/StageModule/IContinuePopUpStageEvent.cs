/*
 * Continue pop-up payload holding the Captured ids as a long array.
 */
namespace BridaFen.Pulse.Domain.StageModule {

  public interface IContinuePopUpStageEvent {

    long[] Captured { get; set; }

  }

}
