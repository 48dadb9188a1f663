/*
 * Carries the requested nickname plus two callbacks, one taking a string on confirmation and one
 * without arguments on rejection. The fields are public and can change after construction.
 */
using System;

namespace BridaFen.Pulse.Presentation.Popups.Nickname
{
    public class ConfirmNicknamePopupRequestData
    {
        public string requestedNickname;
        public Action<string> onNickNameConfirmed;
        public Action onNickNameRejected;

        public ConfirmNicknamePopupRequestData(string requestedNickname, Action<string> onNickNameConfirmed,
            Action onNickNameRejected)
        {
            this.requestedNickname = requestedNickname;
            this.onNickNameConfirmed = onNickNameConfirmed;
            this.onNickNameRejected = onNickNameRejected;
        }
    }
}
