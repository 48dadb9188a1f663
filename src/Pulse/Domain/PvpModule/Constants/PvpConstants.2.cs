/*
 * PvP phases: matching, skirmish start, running, idle, waiting for the player, and result.
 */
namespace BridaFen.Pulse.Domain.PvpModule.Constants
{
    public static class PvpConstants
    {
        public enum PvpState
        {
            MATCHING,
            BATTLE_START_SKIRMISH,
            BATTLE_RUNNING,
            BATTLE_IDLE,
            BATTLE_WAITING_PLAYER,
            BATTLE_RESULT
        }
    }
}
