/*
 * Star dialog stage event payload holding a single integer star count.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.StageModule {

  public interface IStarDialogStageEvent {

    int Stars { get; set; }

  }

}
