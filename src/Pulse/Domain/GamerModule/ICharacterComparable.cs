/*
 * Exposes a single read-only ICharacter model for comparison.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface ICharacterComparable
    {
        ICharacter Character { get; }
    }
}
