/*
 * Popup kinds; None is 0, so default(MessageType) is None.
 */
namespace BridaFen.Pulse.Presentation.Popups {
  public enum MessageType {
    None,
    Information,
    Confirmation,
    Warning,
    Error,
    PurchaseConfirmation,
    Conflict,
    Congratulation
  }

}
