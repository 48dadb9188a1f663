/*
 * A gamer's progress on one achievement: record and seen values, a reset time, a settable int Stat
 * with a read-only AchievementStatus StatType, and the linked achievement model.
 */
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerAchievement
    {
        long Id { get; set; }
        int Record { get; set; }
        int Seen { get; set; }
        long ResetAt { get; set; }

        int Stat { get; set; }
        AchievementConstants.AchievementStatus StatType { get; }
        
        IAchievement AchievementModel { get; }
    }
}
