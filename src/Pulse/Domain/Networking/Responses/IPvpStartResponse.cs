/*
 * Wraps the battle start data returned when a PvP match begins.
 */
using BridaFen.Pulse.Domain.PvpModule;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public interface IPvpStartResponse
    {
        IPvpStartBattle PvpBattle { get; set; }
    }
}
