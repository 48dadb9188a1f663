/*
 * Factory for BaseResponse subtypes, built either by type alone or by type and an int index.
 */
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.Models
{
    public interface ITestResponsesData
    {
        T CreateResponseWithType<T>() where T : BaseResponse;
        T CreateResponseWithTypeAndIndex<T>(int index) where T : BaseResponse;
    }
}
