/*
 * Extends the rune definition with one owned instance: its UUID, ObtainedAt, the character
 * equipping it and an in-use flag, plus a check for whether it changes a given stat.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.RuneModule
{
    public interface IRuneProfile : IRuneModel
    {
        bool IsInUse { get; }
        int ObtainedAt { get; }
        long UUID { get; }
        long EquippedBy { get; }

        bool IsChangingStat(CharacterConstants.StatsType statType);
    }
}
