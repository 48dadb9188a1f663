/*
 * Starts a PvP battle: session and channel ids, battle type as int and enum, deck, season and
 * start time.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public interface IPvpStartBattle
    {
        string SessionId { get; set; }
        string ChannelId { get; set; }
        int BattleType { get; set; }
        BattleConstants.BattleType BattleTypeEnum { get; }
        int DeckId { get; set; }
        int SeasonId { get; set; }
        int StartedAt { get; set; }
    }
}
