/*
 * Identifies a PvP emotion by a read-only long id.
 */
namespace BridaFen.Pulse.Domain.PvpModule
{
    public interface IPvpEmotion
    {
        long Id { get; }
    }
}
