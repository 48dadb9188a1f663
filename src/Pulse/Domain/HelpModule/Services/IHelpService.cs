/*
 * Service-layer mirror of IHelpRepository, with the same id lookup.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.HelpModule.Services {
    public interface IHelpService {
        IHelpContents GetHelpDataById(long id);
    }
}
