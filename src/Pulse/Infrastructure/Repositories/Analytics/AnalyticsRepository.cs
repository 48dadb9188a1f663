/*
 * Collects performance and navigation analytics and passes every event to the LCDController given
 * to the constructor, after logging it as JSON. The constructor starts the PerfLib recorder and
 * wires the listeners. PerfLib and native-memory reports arrive through AnalyticsProduced and
 * MemoryAnalyticsProduced, and the most recently stopped timer is kept for duration fields. Scene
 * requests from the SceneSystemController raise start and end events. Public methods switch
 * recorder contexts, run named timers, and send load-game, navigation and generic events.
 * Load-game start and end calls are paired through the stored context id.
 */
using BridaFen.MVP.Scenes;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.PerfLib;
using BridaFen.PerfLib.Profiling;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.Domain.App.LCDControllers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;
using Singleton = BridaFen.Common.Singleton;

namespace BridaFen.Pulse.Infrastructure.Repositories.Analytics
{
	public class AnalyticsRepository : IAnalyticsRepository
	{
		public AnalyticsRepository( LCDController lcdController )
		{
			// The controller is stored first because the handlers wired below all end in
			// SendAnalytics, which uses it.
			this._lcdController = lcdController;
			// ConfigurePerfLib runs before StartRecorder, so the listener's OnRecorderStarted
			// handler is already attached when the recorder is started.
			this.ConfigurePerfLib();

			Recorder.level = 1;
			Recorder.StartRecorder( "DeckStorm", null, null );

			// Each stopped timer replaces lastTimer, which later supplies elapsed times to
			// SendAnalyticsPerfLib and SendAnalyticsLoadGameEnds.
			Recorder.CurrentState.TimerStopped += this.HandleTimerStopped;
			Recorder.CurrentState.ContextSwitched += this.HandleContextChanged;

			// Scene request start and finish events drive the SCENELOADSTART and SCENELOADEND
			// reports further down.
			Singleton.SingletonUnit<SceneSystemController>.instance.Events.SubscribeOnRequestStart( HandleStartRecordingSceneRequest );
			Singleton.SingletonUnit<SceneSystemController>.instance.Events.SubscribeOnRequestFinish( HandleEndRecordingSceneRequest );
		}

		private void ConfigurePerfLib()
		{
			// The PerfLibController singleton is created before its instance, frame-time detector
			// and heap detector are handed to the AnalyticsListener.
			Singleton.Singleton<PerfLibController>.Instantiate();

			this.analyticsListener = new AnalyticsListener
			(
				Recorder.CurrentState,
				Singleton.Singleton<PerfLibController>.instance,
				Singleton.Singleton<PerfLibController>.instance.FrameTimeDetector,
				Singleton.Singleton<PerfLibController>.instance.HeapDetector
			);
			this.analyticsListener.AnalyticsProduced += this.AnalyticsProduced;
			Recorder.RecorderStarted += this.analyticsListener.OnRecorderStarted;

			Singleton.Singleton<NativeMemoryStat.MemoryMonitor>.Instantiate();
			// Native memory reports go out as TECH/LOW_MEMORY through MemoryAnalyticsProduced.
			Singleton.Singleton<NativeMemoryStat.MemoryMonitor>.instance.AnalyticsProduced += this.MemoryAnalyticsProduced;
		}

		/// <summary>
		/// Null reports are dropped; any other report is sent as TECH/SCENE.
		/// </summary>
		private void AnalyticsProduced( object analytics )
		{
			if( analytics == null )
				return;

			this.SendAnalytics( "TECH", "SCENE", analytics );
		}

		private void MemoryAnalyticsProduced( object analytics )
		{
			if( analytics == null )
				return;

			this.SendAnalytics( "TECH", "LOW_MEMORY", analytics );
		}

		private void HandleTimerStopped( PerfTimer timer )
		{
			this.lastTimer = timer;
		}

		private void HandleContextChanged( IPerfContext previous, IPerfContext current )
		{
		}

		/// <summary>
		/// These methods pass straight through to the static Recorder.
		/// </summary>
		public void SwitchPerfLibContext( string context, object payload = null )
		{
			Recorder.SwitchContext( context, payload );
		}

		public void StartPerfLibTimer( string name, int level = 1, string category = null )
		{
			Recorder.StartTimer( name, level, category );
		}

		public void StopPerfLibTimer( string name, int level = 1, string category = null )
		{
			Recorder.StopTimer( name, level, category );
		}

		/// <summary>
		/// Reports the current context's id, payload and name together with a duration in
		/// milliseconds. lastTimer is only ever overwritten, so once any timer has stopped, its
		/// ElapsedMilli is used every time. Before that, the duration is the gap between the
		/// recorder start and the current context start, for example 25,000,000 ticks / 10000 =
		/// 2500 ms.
		/// </summary>
		public void SendAnalyticsPerfLib( string category, string eventId )
		{
			long duration;
			if( this.lastTimer != null )
			{
				duration = this.lastTimer.ElapsedMilli;
			}
			else
			{
				duration = ( Recorder.CurrentState.Context.StartTime - Recorder.CurrentState.StartTime ) / 10000; // ticks to milliseconds
			}

			var eventData = new Dictionary<string, object>()
			{
				{ "instance_id", Recorder.CurrentState.Context.Id },
				{ "elapsed_ms", duration },
				{ "payload", Recorder.CurrentState.Context.Payload },
				{ "scene", Recorder.CurrentState.Context.Name },
			};

			this.SendAnalytics( category, eventId, eventData );
		}

		public void SendAnalyticsLoadGameStarts( string category, string eventId )
		{
			// The context id is kept so that the matching SendAnalyticsLoadGameEnds reports the
			// same instance_id.
			this.LoadGameStartId = Recorder.CurrentState.Context.Id;
			var eventData = new Dictionary<string, object>()
			{
				{ "instance_id", this.LoadGameStartId },
			};
			this.SendAnalytics( category, eventId, eventData );
		}

		/// <summary>
		/// Reports the load duration in whole seconds. ElapsedMilli / 1000 truncates, so 2999 ms
		/// becomes 2. Without a stopped timer, it divides the ticks since the recorder start by
		/// TimeSpan.TicksPerSecond.
		/// </summary>
		public void SendAnalyticsLoadGameEnds( string category, string eventId, bool firstTimePlayer )
		{
			long duration;
			if( this.lastTimer != null )
			{
				duration = this.lastTimer.ElapsedMilli / 1000;
			}
			else
			{
				DateTime unixTime = DateTime.UtcNow;
				duration = ( unixTime.Ticks - Recorder.CurrentState.StartTime ) / TimeSpan.TicksPerSecond; // ticks to seconds
			}

			var eventData = new Dictionary<string, object>()
			{
				{ "instance_id", this.LoadGameStartId },
				{ "dur",         duration },
				{ "new_user",    firstTimePlayer },
			};

			// eventData already holds the old id, so clearing it here does not change this event.
			// An end call without a new start call then reports an empty instance_id.
			this.LoadGameStartId = string.Empty;
			this.SendAnalytics( category, eventId, eventData );
		}

		public void SendAnalyticsSceneLoadStarts( string sceneName, object payload )
		{
			// these are send by the MVP framework
		}

		public void SendAnalyticsSceneLoadEnds( string sceneName )
		{
			// these are send by the MVP framework
		}

		/// <summary>
		/// Navigation events carry only the names of the from and to scenes.
		/// </summary>
		public void SendAnalyticsNav( string category, string eventId, string currentScene, string targetScene )
		{
			var eventData = new Dictionary<string, object>()
			{
				{ "from", currentScene },
				{ "to", targetScene }
			};

			this.SendAnalytics( category, eventId, eventData );
		}

		/// <summary>
		/// Every send path in this class ends here: the event is logged as category:eventId with
		/// its JSON form, then handed to the LCD controller.
		/// </summary>
		public void SendAnalytics( string category, string eventId, object data )
		{
			Debug.Log( "-->" + category + ":" + eventId + ", " + JsonConvert.SerializeObject( data ) );
			this._lcdController.SendAnalyticsEvent( category, eventId, data );
		}


		// --------------------- MVP Analytics --------------
		void HandleStartRecordingSceneRequest( ISceneRequestModel sceneRequestModel )
		{
			// Splash scene requests get no context switch and no start event; the end handler
			// skips them too, so starts and ends stay paired.
			if( sceneRequestModel.SceneName == "SplashScene" )
				return;

			// Any exception while building or sending the report, such as from a null
			// GamerGachaOffer or CurrentPuzzle, is logged as a warning and not rethrown to the
			// scene system.
			try
			{
				object payload = null;
				// Each known scene gets a small payload dictionary built from its request data.
				// The as casts give a null payload when Data is missing or of another type.
				// SpireScene and unknown scenes report a null payload.
				switch( sceneRequestModel.SceneName )
				{
					case "BattlePrepScene":
						{
							var p = sceneRequestModel.Data as BattlePrepSceneModel;
							payload = p == null ? null : new Dictionary<string, object>() {
								{ "gamerStageId", p.GamerStageId },
								{ "difficulty", p.Difficulty },
								{ "battleType", p.BattleType },
								{ "opponentGamerTag", p.OpponentGamerTag },
							};
						}
						break;

					case "BattleScene":
						{
							var p = sceneRequestModel.Data as BattleSceneModel;
							payload = p == null ? null : new Dictionary<string, object>() {
								{ "battleType", p.battleType },
							};
						}
						break;

					case "DeckScene":
						{
							var p = sceneRequestModel.Data as DeckSceneModel;
							var deckCharacters = new List<long>();
							var deckSkills = new List<long>();
							// deckIds and activeSkillIds are filled in the same loop, so entry i
							// of each list comes from the same card.
							if( p != null && p.GamerCardsCollection != null )
							{
								for( int i = 0; i < p.GamerCardsCollection.Count; i++ )
								{
									deckCharacters.Add( p.GamerCardsCollection[i].Id );
									deckSkills.Add( p.GamerCardsCollection[i].ActiveSkillId );
								}
							}
							payload = p == null ? null : new Dictionary<string, object>() {
								{ "deckSize", p.DeckSize },
								{ "deckIds", deckCharacters },
								{ "activeSkillIds", deckSkills },
							};
						}
						break;

					case "CardSummaryScene":
						{
							var p = sceneRequestModel.Data as CardSummaryModel;
							payload = p == null ? null : new Dictionary<string, object>() {
								{ "characterIds", p.characterIds },
								{ "characterToShow", p.characterToShow },
							};
						}
						break;

					case "GachaResultScene":
						{
							var p = sceneRequestModel.Data as GachaResultsModel;
							List<int> gamerGachas = new List<int>();
							if( p != null && p.GachaResults != null )
							{
								for( int i = 0; i < p.GachaResults.Count; i++ )
								{
									gamerGachas.Add( p.GachaResults[i].GamerGacha.Id );
								}
							}
							payload = p == null ? null : new Dictionary<string, object>() {
								{ "gamerGachaOfferId", p.GamerGachaOffer.Id },
								{ "gamerGachaIds", gamerGachas },
							};
						}
						break;

					case "GachaRevealScene":
						{
							var p = sceneRequestModel.Data as GachaResultsModel;
							payload = p == null ? null : new Dictionary<string, object>() {
								{ "gamerGachaOfferId", p.GamerGachaOffer.Id },
							};
						}
						break;

					case "GachaDetailsScene":
						{
							var p = sceneRequestModel.Data as GachaDetailModel;
							payload = p == null ? null : new Dictionary<string, object>() {
								{ "gamerGachaId", p.GamerGacha.Id },
							};
						}
						break;

					case "PuzzleScene":
						{
							var p = sceneRequestModel.Data as PuzzleSceneModel;
							payload = p == null ? null : new Dictionary<string, object>() {
								{ "currentPuzzleBoardId", p.CurrentPuzzle.PuzzleBoardId },
							};
						}
						break;

					case "QuestScene":
						{
							var p = sceneRequestModel.Data as QuestSceneModel;
							payload = p == null ? null : new Dictionary<string, object>() {
								{ "startTabIdx", p.startTabIdx },
							};
						}
						break;

					case "SpireScene":
						{
							payload = null;
						}
						break;

					default:
						break;
				}

				var newContext = Recorder.SwitchContext( sceneRequestModel.SceneName, payload );
				// This timer name must match the one HandleEndRecordingSceneRequest stops, for
				// example "DeckScene_Request".
				Recorder.StartTimer( $"{sceneRequestModel.SceneName}_Request" );
				// Gives the milliseconds from the recorder start to the new context's start, at
				// 10,000 ticks per millisecond.
				var duration = ( newContext.StartTime - Recorder.CurrentState.StartTime ) / 10000;  // ticks to milliseconds
				var eventData = new Dictionary<string, object>()
				{
					{ "instance_id", newContext.Id },
					{ "elapsed_ms", duration },
					{ "payload", payload },
					{ "scene", sceneRequestModel.SceneName },
				};
				this.SendAnalytics( "TECH", "SCENELOADSTART", eventData );
			}
			catch( Exception e )
			{
				Debug.LogWarning( "Exception in Analytics reporting: " + e );
			}
		}

		void HandleEndRecordingSceneRequest( ISceneRequestModel sceneRequestModel )
		{
			if( sceneRequestModel.SceneName == "SplashScene" )
				return;

			try
			{
				Recorder.StopTimer( $"{sceneRequestModel.SceneName}_Request" );

				// Here elapsed_ms counts from the recorder start to now, not from the request
				// start; for example, 50,000,000 ticks gives 5000 ms.
				var eventData = new Dictionary<string, object>()
				{
					{ "instance_id", Recorder.CurrentState.Context.Id },
					{ "elapsed_ms", ( DateTime.UtcNow.Ticks - Recorder.CurrentState.StartTime ) / 10000 },
					{ "payload", Recorder.CurrentState.Context.Payload },
					{ "scene", sceneRequestModel.SceneName },
				};
				this.SendAnalytics( "TECH", "SCENELOADEND", eventData );
			}
			catch( Exception e )
			{
				Debug.LogWarning( "Exception in Analytics reporting: " + e );
			}
		}


		/// <summary>
		/// Created in ConfigurePerfLib; its reports arrive through AnalyticsProduced.
		/// </summary>
		private AnalyticsListener analyticsListener;
		private LCDController _lcdController;
		/// <summary>
		/// The most recently stopped timer; it stays null until the first TimerStopped event.
		/// </summary>
		private PerfTimer lastTimer;

		/// <summary>
		/// Set by SendAnalyticsLoadGameStarts and cleared by SendAnalyticsLoadGameEnds; it is empty
		/// before the first start call and after each end call.
		/// </summary>
		private string LoadGameStartId = string.Empty;
	}
}
