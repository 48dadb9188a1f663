/*
 * Declares a factory that makes an IPvpEventHandler for a controller passed as a plain object.
 */
using BridaFen.Pulse.Domain.PvpModule.Repositories;

namespace BridaFen.Pulse.App.Pvp
{
    public interface IPvpEventHandlerFactory
    {
        IPvpEventHandler CreatePvpEventHandler(object controller);
    }
}
