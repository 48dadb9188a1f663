/*
 * PvP session state: turn, skirmish, sudden death as an int and a flag, and battle type as an int
 * and an enum. Also season, tier, and string-keyed channels with an enemy lookup.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public interface IPvpSession
    {
        int SuddenDeath { get; set; }
        bool IsSuddenDeath { get; }
        int Turn { get; set; }
        int Skirmish { get; set; }
        int BattleType { get; set; }
        BattleConstants.BattleType BattleTypeEnum { get; }
        int SeasonId { get; set; }
        int TierId { get; set; }
        Dictionary<string, IPvpChannel> Channels { get; set; }
        IPvpChannel GetEnemyChannel(long gamerId);
    }
}
