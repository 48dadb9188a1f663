/*
 * Server-backed data model holding a settable int Balance.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.LCDModule.Models {
    public interface IASCBalance: IDataModel, IServerDataModel {
        int Balance { get; set; }
    }
}
