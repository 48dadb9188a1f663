/*
 * BASE is 0 and therefore the default; BOOSTED and DEBUFF follow as 1 and 2.
 */
namespace BridaFen.Pulse.Presentation.Views.CardDetails {

  public enum AttributeState {
    BASE,
    BOOSTED,
    DEBUFF
  }

}
