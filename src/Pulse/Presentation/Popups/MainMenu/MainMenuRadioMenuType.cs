/*
 * Menu choices numbered 0 to 2 in declaration order: GIFT, NEWS, SETTINGS.
 */
namespace BridaFen.Pulse.Presentation.Popups.MainMenu {

  public enum MainMenuRadioMenuType {
    GIFT,
    NEWS,
    SETTINGS
  }
}
