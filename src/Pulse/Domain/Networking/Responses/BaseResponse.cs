/*
 * Base for response types; it adds no members to the JsonPatchUpdatable class it extends.
 */
using Newtonsoft.Json;
using BridaFen.Supernova.Client;
using BridaFen.Infrastructure;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class BaseResponse : JsonPatchUpdatable
    {
        public BaseResponse() { }
    }
}
