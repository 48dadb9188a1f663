/*
 * Test battle handler with no behaviour of its own; it passes the server service to
 * JSONTestBattleHandler and inherits all of its canned-response behaviour.
 */
#region Using Statements
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Network.Services;
#endregion

namespace BridaFen.Pulse.Domain.BattleModule.ModuleTest
{
    public class CustomTestBattleHandler : JSONTestBattleHandler
    {
        public CustomTestBattleHandler(IServerCommunicationService serverCommunicationService) : base(serverCommunicationService)
        {
        }
    }
}
