/*
 * Relays enter, exit, click, up and down events for a numeric button id to the injected repository
 * and returns its boolean result unchanged. Reset is forwarded the same way. The service holds
 * nothing beyond the repository reference, so any per-button state, the meaning of each result and
 * any rules on event order belong to the repository.
 */
using BridaFen.Pulse.App.ButtonModule.Repositories;

namespace BridaFen.Pulse.App.ButtonModule.Services
{
    public class ButtonService : IButtonService
    {
        IButtonRepository _buttonRepository;

        public ButtonService(IButtonRepository buttonRepository)
        {
            _buttonRepository = buttonRepository;
        }

        public bool EnterButton(int id) {
            return _buttonRepository.EnterButton(id);
        }
        public bool ExitButton(int id) {
            return _buttonRepository.ExitButton(id);
        }
        public bool ClickButton(int id) {
            return _buttonRepository.ClickButton(id);
        }
        public bool UpButton(int id){
            return _buttonRepository.UpButton(id);
        }
        public bool DownButton(int id) {
            return _buttonRepository.DownButton(id);
        }

        public void Reset(){
            _buttonRepository.Reset();
        }
    }
}
