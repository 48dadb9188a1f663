/*
 * Marks news items read, decoding the reply into a caller-chosen response type; both callbacks
 * default to null.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.NewsModule.Repositories
{
    public interface INewsRepository
    {
        void MarkRead<T>(IGamerNews[] news, Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();
    }
}
