/*
 * A gamer's record in one PvP season: an int stat with an enum view, points, streak and totals,
 * the season id and model, and remaining battles.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule.Constants;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerPvpSeason : IDataModel, IServerDataModel
    {
        int Stat { get; set; }
        PvpConstants.PvpSeasonStat StatEnum { get; }
        int Point { get; set; }
        IGamerPvpStreak Streak { get; set; }
        IGamerPvpTotal Total { get; set; }

        int SeasonId { get; set; }
        IPvpSeason SeasonModel { get; }

        int RemaningBattles { get; }
    }
}
