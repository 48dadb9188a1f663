/*
 * Marks news as read for one item or for many; both overloads take optional callbacks and let the
 * caller choose the response type.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.NewsModule.Services
{
    public interface INewsService
    {
        void MarkRead<T>(IGamerNews[] news, Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new();

        void MarkRead<T>(IGamerNews news, Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new();
    }
}
