/*
 * Tracks the player's state for one pin board: its achievements and its seen and status values,
 * with the board definition fetched from master data and cached. PropagateDependencies passes this
 * board's dependencies to each achievement and then has that achievement propagate further. The
 * counters and the slot lookup scan the achievement array.
 */
using System;
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.PinboardModule.Enums;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerPinBoard : ServerDataModel, IGamerPinBoard
    {
        public GamerPinBoard()
        {
        }
        
        public override void PropagateDependencies()
        {
            base.PropagateDependencies();
 
            // Each achievement receives the board's dependencies before its own
            // PropagateDependencies runs.
            foreach (var achievement in achievements)
            {
                achievement.CloneDependencies(this);
                achievement.PropagateDependencies();
            }
        }

        [JsonProperty("id")]
        public long Id { set; get; }
        
        [JsonProperty("achievements")]
        protected GamerAchievement[] achievements
        {
            set => Achievements = value.CastToArray<IGamerAchievement, GamerAchievement>();
            get => Achievements.CastToArray<GamerAchievement, IGamerAchievement>();
        }
        public IGamerAchievement[] Achievements { set; get; }

        [JsonProperty("seen")]
        public int Seen {set; get;}
        
        [JsonProperty("stat")]
        public int Stat {set; get;}
        public PinBoardProgressStatus StatType => (PinBoardProgressStatus)Stat;
        
        private IPinBoard pinBoardModel;
        public IPinBoard PinBoardModel
        {
            get
            {
                // The cached definition is refetched when it is missing or when Id no longer
                // matches it; a null lookup result is retried on the next access.
                if(pinBoardModel == null || !pinBoardModel.Id.Equals(Id))
                {
                    pinBoardModel = DataModelService.GetMasterDataModelEntryById<IPinBoard>(Id);
                }
                return pinBoardModel;
            }
        }
        
        public bool IsActive
        {
            get
            {
                // NOTFOUND and CLAIMED statuses override the board definition and report inactive;
                // any other status defers to PinBoardModel.IsActive.
                return StatType == PinBoardProgressStatus.NOTFOUND || StatType == PinBoardProgressStatus.CLAIMED ? false : PinBoardModel.IsActive;
            }
        }

        public int ClaimedCount
        {
            get
            {
                int claimedCount = 0;
                for (int i = 0; i < Achievements.Length; ++i)
                {
                    if(Achievements[i].StatType == AchievementConstants.AchievementStatus.CLAIMED)
                    {
                        ++claimedCount;
                    }
                }
                return claimedCount;
            }
        }

        /// <summary>
        /// Counts achievements in COMPLETED status, as opposed to the CLAIMED ones counted above.
        /// </summary>
        public int ClaimableAchievementCount
        {
            get
            {
                int completedPinsCount = 0;
                for (int i = 0; i < Achievements.Length; ++i)
                {
                    if (Achievements[i].StatType == AchievementConstants.AchievementStatus.COMPLETED)
                    {
                        completedPinsCount += 1;
                    }
                }

                return completedPinsCount;
            }
        }

        /// <summary>
        /// Returns the position of the first achievement with the id, or -1. For ids [7, 9], id 9
        /// gives 1, while id 4 runs i up to 2, the length, and gives -1. Reads the achievements
        /// bridge, which calls CastToArray on each access.
        /// </summary>
        public int GetAchievementSlot(long achievementId)
        {
            int i = 0;
            for (; i < achievements.Length; ++i)
            {
                if (achievements[i].Id == achievementId)
                {
                    break;
                }
            }

            return i == achievements.Length ? -1 : i;
        }
    }
}
