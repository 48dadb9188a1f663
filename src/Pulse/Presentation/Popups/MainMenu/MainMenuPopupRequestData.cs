/*
 * Carries the radio menu type for the main menu popup, fixed at construction.
 */
namespace BridaFen.Pulse.Presentation.Popups.MainMenu
{
    public class MainMenuPopupRequestData
    {
        public MainMenuPopupRequestData(MainMenuRadioMenuType radioMenuType)
        {
            RadioMenuType = radioMenuType;
        }

        public MainMenuRadioMenuType RadioMenuType { get; private set; }
    }
}
