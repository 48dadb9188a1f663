/*
 * One deck slot: a character id, skill points and a leader flag.
 */
using UnityEngine;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerDeckSlot
    {
        long CharId { get; set; }

        int SkillPoints { get; set; }

        bool IsLeader { get; set; }
    }
}
