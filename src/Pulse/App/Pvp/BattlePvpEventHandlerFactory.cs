/*
 * Builds a battle PvP event handler and binds it to the given controller, which stays unbound
 * unless it is a BattleController.
 */
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.Domain.PvpModule.Repositories;

namespace BridaFen.Pulse.App.Pvp
{
    public class BattlePvpEventHandlerFactory : IPvpEventHandlerFactory
    {
        public IPvpEventHandler CreatePvpEventHandler(object controller)
        {
            var eventHandler = new BattlePvpEventHandler();
            eventHandler.SetPvpEventHandlerController(controller);
            return eventHandler;
        }
    }
}
