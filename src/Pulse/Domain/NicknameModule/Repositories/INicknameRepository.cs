/*
 * Sends a nickname change, decoding the reply into a caller-chosen response type, and
 * synchronously answers whether a nickname is valid.
 */
using System;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.NicknameModule.Repositories
{
    public interface INicknameRepository
    {
        void SetNickname<T>(string nickname, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback)
            where T : BaseResponse, new();

        bool IsValidNickname(string nickname);
    }
}
