/*
 * Chat data that yields a guild URL, either with no argument or for a guild id given as a string.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerChat : IDataModel, IServerDataModel
    {
        string GetGuildUrl();

        string GetGuildUrl(string guildId);
    }
}
