/*
 * EmptyVessel is 0 and therefore the default; VesselReady is 1 and VesselFull 2.
 */
namespace BridaFen.Pulse.Presentation.Views.CardDetails {

  public enum VesselState {
    EmptyVessel,
    VesselReady,
    VesselFull
  }
}
