/*
 * Sends analytics events and runs performance timing. It covers plain events, load-game start and
 * end, navigation between scenes, scene load start and end, and named perf timers within a
 * switchable context.
 */
namespace BridaFen.Pulse.Infrastructure.Repositories.Analytics {

  public interface IAnalyticsRepository {

    void SendAnalyticsPerfLib(string category, string eventId);

    void SendAnalytics(string category, string eventId, object data);

    void SwitchPerfLibContext(string context, object payload = null);

    /// <summary>
    /// StartPerfLibTimer and StopPerfLibTimer share parameters and defaults (level 1, category
    /// null), so the same arguments can be passed to both.
    /// </summary>
    void StartPerfLibTimer(string name, int level = 1, string category = null);

    void StopPerfLibTimer(string name, int level = 1, string category = null);

    void SendAnalyticsLoadGameStarts(string category, string eventId);

    void SendAnalyticsLoadGameEnds(string category, string eventId, bool firstTimePlayer);

    void SendAnalyticsNav(string category, string eventId, string currentScene, string targetScene);

    void SendAnalyticsSceneLoadStarts(string sceneName, object payload);

    void SendAnalyticsSceneLoadEnds(string sceneName);
  }
}
