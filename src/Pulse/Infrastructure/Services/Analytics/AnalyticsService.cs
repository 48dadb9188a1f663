/*
 * Forwards each analytics and performance-timer call unchanged to the repository given to the
 * constructor. The only logic of its own is in the parameterless SendAnalyticsLoadGameStarts,
 * which fills in a fixed flow category and load-start step before forwarding.
 */
using BridaFen.Pulse.Infrastructure.Repositories.Analytics;
using BridaFen.Pulse.App.Constants;

namespace BridaFen.Pulse.Infrastructure.Services.Analytics
{
	public class AnalyticsService : IAnalyticsService
	{
		// external dependencies
		IAnalyticsRepository _analyticsRepository;

		/// <summary>
		/// The repository is stored without a null check, so a null repository fails on the first
		/// forwarded call.
		/// </summary>
		public AnalyticsService(IAnalyticsRepository analyticsRepository)
		{
			this._analyticsRepository = analyticsRepository;
		}
			
		public void SendAnalyticsPerfLib (string category, string eventId)
		{
            _analyticsRepository.SendAnalyticsPerfLib(category, eventId);
		}

		public void SendAnalytics (string category, string eventId, object data)
        {
            _analyticsRepository.SendAnalytics(category, eventId, data);
		}

		/// <summary>
		/// The payload defaults to null and is passed on as given.
		/// </summary>
		public void SwitchPerfLibContext(string context, object payload = null)
		{
            _analyticsRepository.SwitchPerfLibContext(context, payload);
		}

		/// <summary>
		/// The level defaults to 1 and the category to null. Both are passed to the repository
		/// unchanged, as StopPerfLibTimer does.
		/// </summary>
		public void StartPerfLibTimer(string name, int level=1, string category=null)
		{
            _analyticsRepository.StartPerfLibTimer(name, level, category);
		}

		public void StopPerfLibTimer(string name, int level=1, string category=null)
		{
            _analyticsRepository.StopPerfLibTimer(name, level, category);
		}

		public void SendAnalyticsLoadGameStarts (string category, string eventId)
		{
            _analyticsRepository.SendAnalyticsLoadGameStarts(category, eventId);
		}

		/// <summary>
		/// The start of the game load in the plain (OTHER) flow.
		/// </summary>
		public void SendAnalyticsLoadGameStarts ()
		{
            SendAnalyticsLoadGameStarts(AnalyticsConstants.LoadGameFlow.OTHER, AnalyticsConstants.LoadGameStep.LOADGAMESTART);
		}

		public void SendAnalyticsLoadGameEnds (string category, string eventId, bool firstTimePlayer)
		{
            // The firstTimePlayer flag is passed through so the repository can tell a first load
            // apart from later ones.
            _analyticsRepository.SendAnalyticsLoadGameEnds(category, eventId, firstTimePlayer);
		}

		public void SendAnalyticsNav(string category, string eventId, string currentScene, string targetScene)
		{
            // Both the current scene and the target scene are passed along with the category and
            // event id.
            _analyticsRepository.SendAnalyticsNav(category, eventId, currentScene, targetScene);
		}

		public void SendAnalyticsSceneLoadStarts(string sceneName, object payload)
		{
            _analyticsRepository.SendAnalyticsSceneLoadStarts(sceneName, payload);
		}

		public void SendAnalyticsSceneLoadEnds(string sceneName)
		{
            _analyticsRepository.SendAnalyticsSceneLoadEnds(sceneName);
		}
    }
}
