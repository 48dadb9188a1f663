/*
 * A cut-in popup that hands the character stats from its request to its view during Initialize.
 * The controller keeps a reference to the stats but does nothing else with them.
 */
using BridaFen.Pulse.Presentation.Popups.CardVesselActivation;
using BridaFen.Pulse.Presentation.Views.CardVesselActivation;
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.Domain.GamerModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
	public class FullVesselActivationCutInController : BasePopupController<FullVesselActivationRequestData>
	{
		[SerializeField]
		private FullVesselActivationCutInView popupView;
		private ICharacterProfileStats characterStats;
		
		public override void Initialize()
		{
			characterStats = _modelData.Character;
			popupView.Initialize(characterStats);
		}
	}
}
