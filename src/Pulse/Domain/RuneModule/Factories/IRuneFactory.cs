/*
 * Builds rune objects from gear data: a static IRuneModel, a per-instance IRuneProfile, the stats
 * boost a profile grants, and the subset of a supplied rune list selected for the given character
 * stats.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.RuneModule.Factories
{
    public interface IRuneFactory
    {
        IRuneModel BuildRuneModel(IGear gear);
        IRuneProfile BuildRuneProfile(IGear gear, IGamerGear gearModel, long uuid);
        IStatsBoost BuildStatsBoostForRuneProfile(IRuneProfile rune);
        List<IRuneProfile> RunesForCharacterStats(ICharacterProfileStats characterStats, List<IRuneProfile> playerRunes);
    }
}
