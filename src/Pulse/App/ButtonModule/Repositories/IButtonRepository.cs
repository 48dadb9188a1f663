/*
 * Pointer enter, exit, click, up and down calls keyed by integer button id, each returning a bool,
 * plus Reset.
 */
namespace BridaFen.Pulse.App.ButtonModule.Repositories
{
    public interface IButtonRepository
    {
        bool EnterButton(int id);

        bool ExitButton(int id);

        bool ClickButton(int id);

        bool UpButton(int id);

        bool DownButton(int id);

        void Reset();
    }
}
