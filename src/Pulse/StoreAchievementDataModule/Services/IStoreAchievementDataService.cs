/*
 * Service form of IStoreAchievementDataRepository with the same three members; only the card
 * collection check takes arguments.
 */
namespace BridaFen.Pulse.StoreAchievementDataModule.Services {

  public interface IStoreAchievementDataService {

    void CheckCardCollectionAchievements(int cardAmount, int cardIncrement);

    void CheckRegionCompleteAchievements();

    void CheckPvpWinsAchievements();
  }
}
