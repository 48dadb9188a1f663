/*
 * Drives a periodic refresh for world-screen event widgets. Update adds each frame's delta time to
 * timer, and once timer reaches refreshRate seconds (30 by default) Refresh zeroes it and calls
 * the virtual Initialize. Subclasses override Initialize to re-query their event and then call
 * LoadEvent or CleanEvent.
 */
using BridaFen.Pulse.App.Controllers.Event;
using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.EventRewardModule;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.World {
	public class BaseWorldEventController : MonoBehaviour {

		#region Serialized fields
		[Inject] protected IEventService _eventService;
		[SerializeField] protected SpriteProxy buttonBanner;
		#endregion

		#region Timer life cycle management
		protected float timer;
		[SerializeField] protected float refreshRate = 30;
		#endregion

		#region Virtual methods
		public virtual void Initialize() {}
		protected virtual void LoadEvent() { }
		protected virtual void CleanEvent(EventRewardBadgeView badgeView = null) { }
		#endregion

		#region Monobehavior callbacks
		protected void Update() {
			timer += Time.deltaTime;

			// The timer is not reduced here but reset inside Refresh, so a refreshRate of zero or
			// below would refresh on every frame.
			if(timer >= refreshRate) {
				Refresh();
			}
		}
		#endregion

		#region Event management
		protected void Refresh() {
			timer = 0; // Make sure that if we enter into this method by some different way the timer cannot lead us into an endless loop.
			Initialize();
		}
		#endregion
	}
}
