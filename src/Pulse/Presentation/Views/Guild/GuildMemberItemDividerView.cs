/*
 * Divider row whose title shows the controller's Data string each time the controller raises its
 * update event.
 */
using BridaFen.Pulse.App.Controllers.Guild;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using EnhancedUI.EnhancedScroller;


using UnityEngine;

using Zenject;

namespace BridaFen.Pulse.Presentation.Views.Guild
{
	using UI = UnityEngine.UI;
	public class GuildMemberItemDividerView : MonoBehaviour
	{
		[SerializeField] private GuildMemberItemDividerController controller;
		[SerializeField] private UI.Text title;

		private void Awake()
		{
			// Assignment replaces any handler already set on DataUpdateEvent.
			controller.DataUpdateEvent = OnDataUpdatedEventHandler;
		}

		private void OnDataUpdatedEventHandler()
		{
			title.text = controller.Data;
		}
	}
}
