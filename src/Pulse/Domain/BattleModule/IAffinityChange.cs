/*
 * Pairs an original and a new int affinity, both read-write.
 */
namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IAffinityChange
    {
        int originalAffinity { get; set; }
        int newAffinity { get; set; }
    }
}
