/*
 * Counterpart of ICharacterComparable whose Character property returns profile stats, not the base
 * model.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface ICharacterProfileComparable
    {
        ICharacterProfileStats Character { get; }
    }
}
