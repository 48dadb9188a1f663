/*
 * Service form of IAnalyticsRepository with the same ten members and defaults, plus a
 * parameterless SendAnalyticsLoadGameStarts overload.
 */
namespace BridaFen.Pulse.Infrastructure.Services.Analytics {

  public interface IAnalyticsService {

    void SendAnalyticsPerfLib(string category, string eventId);

    void SendAnalytics(string category, string eventId, object data);

    void SwitchPerfLibContext(string context, object payload = null);

    void StartPerfLibTimer(string name, int level = 1, string category = null);

    void StopPerfLibTimer(string name, int level = 1, string category = null);

    void SendAnalyticsLoadGameStarts(string category, string eventId);

    /// <summary>
    /// Takes no category or event id, so any such values come from the implementation.
    /// </summary>
    void SendAnalyticsLoadGameStarts();

    void SendAnalyticsLoadGameEnds(string category, string eventId, bool firstTimePlayer);

    void SendAnalyticsNav(string category, string eventId, string currentScene, string targetScene);

    /// <summary>
    /// The scene load start call carries an object payload; this matching end call takes only the
    /// scene name.
    /// </summary>
    void SendAnalyticsSceneLoadStarts(string sceneName, object payload);

    void SendAnalyticsSceneLoadEnds(string sceneName);
  }
}
