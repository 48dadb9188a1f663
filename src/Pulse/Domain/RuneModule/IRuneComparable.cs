/*
 * Exposes an IRuneProfile, so different types can be compared by their rune.
 */
namespace BridaFen.Pulse.Domain.RuneModule
{
    public interface IRuneComparable
    {
        IRuneProfile RuneProfile { get; }
    }
}
