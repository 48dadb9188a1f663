/*
 * Achievement checks for card collection, region completion and PvP wins; only the card collection
 * check takes counts.
 */
namespace BridaFen.Pulse.StoreAchievementDataModule.Repositories {

  public interface IStoreAchievementDataRepository {

    void CheckCardCollectionAchievements(int cardAmount, int cardIncrement);

    void CheckRegionCompleteAchievements();

    void CheckPvpWinsAchievements();
  }
}
