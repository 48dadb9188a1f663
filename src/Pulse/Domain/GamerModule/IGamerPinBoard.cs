/*
 * A gamer's pin board: its id, an achievements array, seen and stat values with a status view, the
 * linked model, an active flag, and claimed and claimable counts. GetAchievementSlot maps an
 * achievement id to an int slot.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PinboardModule.Enums;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerPinBoard : IDataModel, IServerDataModel
    {
        long Id { get; set; }

        IGamerAchievement[] Achievements { get; set; }

        int Seen { get; set; }

        int Stat { get; set; }

        PinBoardProgressStatus StatType { get; }

        IPinBoard PinBoardModel { get; }

        bool IsActive { get; }

        int ClaimedCount { get; }

        int ClaimableAchievementCount { get; }

        int GetAchievementSlot(long achievementId);
    }
}
