/*
 * Settable string key and value pair, stored as master data.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IKeyValue : IDataModel, IMasterDataModel
    {
        string Key { get; set; }
        string Value { get; set; }
    }
}
