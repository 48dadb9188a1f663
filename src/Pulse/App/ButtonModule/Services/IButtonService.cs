/*
 * Mirrors the button repository: per-id pointer calls returning bool, plus Reset.
 */
namespace BridaFen.Pulse.App.ButtonModule.Services
{
    public interface IButtonService
    {
        bool EnterButton(int id);

        bool ExitButton(int id);

        bool ClickButton(int id);

        bool UpButton(int id);

        bool DownButton(int id);

        void Reset();
    }
}
