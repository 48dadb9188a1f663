/*
 * Extends a gamer battle team with its PvP characters, keyed by int, read-only.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public interface IPvpBattleTeam : IGamerBattleTeam
    {
        Dictionary<int, IPvpBattleCharacter> BattlePvpCharacters { get; }
    }
}
