/*
 * Empty implementation of IGamerEvent with only a parameterless constructor.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerEvent : IGamerEvent
    {

        public GamerEvent()
        {
        }
    }
}
