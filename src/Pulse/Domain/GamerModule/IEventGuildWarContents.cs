/*
 * Read-only guild war settings tied to an event: EP multipliers and reward structure ids for a won
 * or lost war, a battle energy cost, minimum guild size, active members and play counts, an EP
 * threshold with bonus, and a warning countdown.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IEventGuildWarContents : IDataModel, IServerDataModel
    {
        long EventId { get; }
        double WinEpMult { get; }
        long WinWarRewardStructureId { get; }
        double LoseEpMult { get; }
        long LoseWarRewardStructureId { get; }
        int BattleEnergyCost { get; }
        int MinGuildSize { get; }
        int MinActiveMembers { get; }
        int MinGuildPlays { get; }
        int MinSoloPlays { get; }
        int EpThreshold { get; }
        int EpThresholdBonus { get; }
        int WarningCountdownTimer { get; }
    }
}
