using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Infraestructure.SocialeModule.Services;
using BridaFen.Infrastructure.LocalStorage.Services;
using StoneAchievementEnum = Const.StoneAchievementEnum;

namespace BridaFen.Pulse.StoreAchievementDataModule.Repositories
{
    /// <summary>
    /// The repository class for StoreAchievementData.
    /// </summary>
    public class StoreAchievementDataRepository : IStoreAchievementDataRepository
    {
        /// <summary>
        /// Holds the unlocked achievement ids joined by '/', for example "3/7/12"; it guards
        /// against unlocking or incrementing the same achievement twice.
        /// </summary>
        private const string LOCAL_STORAGE_KEY = "store_achievement_key";

        private IDataModelService _dataModelService;
        private ILocalStorageService _localStorageService;
        private IGamerService _gamerService;
        private ISocialService _socialService;


        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="dataModelService">Service used to get master data.</param>
        /// <param name="socialService">Service used to get show achievements native method.</param>
        /// <param name="localStorageService">Service used to get and save in local storage achieved achievements.</param>
        /// <param name="gamerService">Service used to get gamer info</param>
        public StoreAchievementDataRepository(IDataModelService dataModelService, ISocialService socialService, ILocalStorageService localStorageService, IGamerService gamerService)
        {
            _dataModelService = dataModelService;
            _socialService = socialService;
            _localStorageService = localStorageService;
            _gamerService = gamerService;
        }

        /// <summary>
        /// Checks if any card collection achievement was fulfilled.
        /// </summary>
        public void CheckCardCollectionAchievements(int cardAmount, int cardIncrement)
        {
            // Only Collect_Cards entries are handled here; a null list from the master data is
            // skipped without error.
            List<IStoreAchievement> achievementsData = _dataModelService.GetListMasterDataModel<IStoreAchievement>();
            
            if (achievementsData != null)
            {
                for (int i = 0; i < achievementsData.Count; i++)
                {
                    if (achievementsData[i].AchievementTypeEnum == StoneAchievementEnum.Collect_Cards)
                    {
                        // The new total is compared against the target. For example, a new total
                        // of 51 after gaining 3 against a target of 50 unlocks the achievement;
                        // against a target of 60 it advances it by 3.
                        if (cardAmount >= achievementsData[i].Value)
                        {
                            ShowAchievement(achievementsData[i]);
                        }
                        else
                        {
                            IncrementAchievement(achievementsData[i], cardIncrement);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks if any region complete achievement was fulfilled.
        /// </summary>
        public void CheckRegionCompleteAchievements()
        {
            List<IStoreAchievement> achievementsData = _dataModelService.GetListMasterDataModel<IStoreAchievement>();
            // The achievement's Value is used as a region id key here, not as a count.
            Dictionary<long, IGamerRegion> regionData = _gamerService.GetGamerProgress().Regions;

            // Unlike the card check, there is no null guard on the master data list or on the
            // region dictionary.
            for (int i = 0; i < achievementsData.Count; i++)
            {
                if (achievementsData[i].AchievementTypeEnum == StoneAchievementEnum.Complete_Regions)
                {
                    IGamerRegion region = null;

                    // A region absent from the gamer's progress is treated as not cleared, and
                    // nothing is sent.
                    if (regionData.TryGetValue(achievementsData[i].Value, out region))
                    {
                        if (region.Status == StageConstants.ProgressStatusType.CLEARED)
                        {
                            ShowAchievement(achievementsData[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks if any win matches achievement was fulfilled.
        /// </summary>
        public void CheckPvpWinsAchievements()
        {
            List<IStoreAchievement> achievementsData = _dataModelService.GetListMasterDataModel<IStoreAchievement>();
            IGamer gamer = _gamerService.GetCurrentGamer();

            for (int i = 0; i < achievementsData.Count; i++)
            {
                // Without a current gamer, no arena achievement is touched.
                if (achievementsData[i].AchievementTypeEnum == StoneAchievementEnum.Win_Arena_Matches && gamer != null)
                {
                    int winSum = 0;

                    // Wins are summed across every season. For example, seasons with 4 and 6 wins
                    // give 10.
                    foreach (IGamerPvpSeason pvpSeason in gamer.PvpSeason.Values)
                    {
                        winSum += pvpSeason.Total.Win;
                    }

                    if (winSum >= achievementsData[i].Value)
                    {
                        ShowAchievement(achievementsData[i]);
                    }
                    else
                    {
                        // Advances by one step per call regardless of the wins summed above, so it
                        // relies on being called once per win.
                        IncrementAchievement(achievementsData[i], 1);
                    }
                }
            }
        }

        /// <summary>
        /// Increments in the progression of an achievement.
        /// </summary>
        /// <param name="achievement">The achievement data.</param>
        /// <param name="steps">The amount of steps to be incremented.</param>
        private void IncrementAchievement(IStoreAchievement achievement, int steps)
        {
            // Once an id is stored locally, no more increments are sent for it.
            if(CheckIfAchievementExists(achievement))
            {
                return;
            }

            _socialService.IncrementAchievement(achievement.GoogleAchievementId, steps, null, null);
        }

        /// <summary>
        /// Unlocks and show an unlocked achievement.
        /// </summary>
        /// <param name="achievement">The achievement data.</param>
        private void ShowAchievement(IStoreAchievement achievement)
        {
            if (CheckIfAchievementExists(achievement))
            {
                return;
            }

            string localStorageAchievements = _localStorageService.GetString(LOCAL_STORAGE_KEY);
            string[] splitedAchievements = localStorageAchievements.Split('/');
            // Split always returns at least one element, so the separator is always "/". An empty
            // store therefore yields "/5", and the empty leading piece is ignored by the parse in
            // CheckIfAchievementExists.
            string separator = splitedAchievements.Length > 0 ? "/" : string.Empty;

            localStorageAchievements = $"{localStorageAchievements}{separator}{achievement.Id}";
            // The id is saved locally before the social call, so it counts as unlocked even if the
            // store request fails.
            _localStorageService.Save(LOCAL_STORAGE_KEY, localStorageAchievements);
            _socialService.UnlockAchievement(achievement.GoogleAchievementId, 100.0f, null, null);
        }

        /// <summary>
        /// Check if an achievement has been already unlocked.
        /// </summary>
        /// <param name="achievement">The achievement data.</param>
        private bool CheckIfAchievementExists(IStoreAchievement achievement)
        {
            string localStorageAchievements = _localStorageService.GetString(LOCAL_STORAGE_KEY);
            string[] splitedAchievements = localStorageAchievements.Split('/');

            for (int i = 0; i < splitedAchievements.Length; i++)
            {
                int convertedValue = 0;

                // Pieces that are not integers, such as the empty piece from a leading "/", are
                // skipped.
                if (int.TryParse(splitedAchievements[i], out convertedValue))
                {
                    if (achievement.Id == convertedValue)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
} 
