/*
 * Repository returning the IHelpContents for a long id.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.HelpModule.Repositories {
    public interface IHelpRepository {
        IHelpContents GetHelpDataById(long id);
    }
}
