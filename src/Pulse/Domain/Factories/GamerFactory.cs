/*
 * Implements IGamerFactory with a parameterless constructor and no other members.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Factories
{
    public class GamerFactory : IGamerFactory
    {
        public GamerFactory()
        {
        }
    }
}
