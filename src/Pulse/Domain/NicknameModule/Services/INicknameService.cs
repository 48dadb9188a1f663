/*
 * Service-level counterpart of the nickname repository, with the same nickname change and validity
 * check and required callbacks.
 */
using System;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.NicknameModule.Services
{
    public interface INicknameService
    {
        void SetNickname<T>(string nickname, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback)
            where T : BaseResponse, new();
        bool IsValidNickname(string nickname);
    }
}
