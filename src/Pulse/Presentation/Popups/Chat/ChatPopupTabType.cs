/*
 * Chat tabs; GuildUnavailable is a separate value from Guild, not a flag on it.
 */
namespace BridaFen.Pulse.Presentation.Popups.Chat {

  public enum ChatPopupTabType {
    Public,
    Guild,
    GuildUnavailable
  }
}
