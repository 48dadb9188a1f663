using BridaFen.Pulse.StoreAchievementDataModule.Repositories;
using System;

namespace BridaFen.Pulse.StoreAchievementDataModule.Services
{
    /// <summary>
    /// The Service class for the StoreAchievementData.
    /// </summary>
    public class StoreAchievementDataService : IStoreAchievementDataService
    {
        private IStoreAchievementDataRepository _repository;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository"></param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public StoreAchievementDataService(IStoreAchievementDataRepository repository)
        {
            // The repository must not be null, because every method below forwards to it without
            // checking.
            if (repository == null)
            {
                throw new ArgumentNullException("repository == null");
            }

            _repository = repository;
        }

        /// <summary>
        /// Checks if any card collection achievement was fulfilled.
        /// </summary>
        public void CheckCardCollectionAchievements(int cardAmount, int cardIncrement)
        {
            _repository.CheckCardCollectionAchievements(cardAmount, cardIncrement);
        }

        /// <summary>
        /// Checks if any region complete achievement was fulfilled.
        /// </summary>
        public void CheckRegionCompleteAchievements()
        {
            _repository.CheckRegionCompleteAchievements();
        }

        /// <summary>
        /// Checks if any win matches achievement was fulfilled.
        /// </summary>
        public void CheckPvpWinsAchievements()
        {
            _repository.CheckPvpWinsAchievements();
        }
    }
} 
