/*
 * Extends a battle session with its recorded actions, deck snapshots keyed by string, the winner,
 * and a per-team lookup of captures keyed by int.
 */
using BridaFen.Pulse.Domain.BattleModule;
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public interface IGamerBattleSessionLong : IGamerBattleSession
    {
        IBattleAction[] BattleActions { get; set; }
        Dictionary<string, IGamerStageDeck> DeckSnapshot { get; set; }
        String Winner { get; set; }
        Dictionary<int, IBattleCapture> GetCapturedCharacters(string teamId);
    }
}
