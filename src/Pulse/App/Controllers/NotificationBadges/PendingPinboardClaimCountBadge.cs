/*
 * Shows the number of claimable pin boards of the serialized type. Each refresh reads it from the
 * service before drawing.
 */
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.PinboardModule.Enums;
using BridaFen.Pulse.Domain.PinboardModule.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.NotificationBadges
{
    public class PendingPinboardClaimCountBadge : NotificationBadgeController
	{
		/// <summary>
		/// Set in the inspector. It chooses which pin boards are counted.
		/// </summary>
		[SerializeField]
		PinBoardType type;
		
		[Inject]
		IPinBoardService _pinBoardService;

		int claimablePinBoardCount;
		public override int Count { get { return claimablePinBoardCount; } }

		public override void Refresh()
        {
			// Read before the base refresh, which uses Count and IsVisible.
			claimablePinBoardCount = _pinBoardService.ActiveClaimCount(type);
            base.Refresh();
        }

		public override NotificationBadgeType Type 
        {
            get { return NotificationBadgeType.ClaimablePinBoardAlert; }
        }

        public override bool IsVisible 
        {
            get
            {
				return claimablePinBoardCount > 0;
            }
        }
	}
}
