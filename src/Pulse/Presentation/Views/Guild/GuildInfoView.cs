/*
 * Shows the manage button only when SetView receives canEdit true. Nothing else in the view
 * changes.
 */
using UnityEngine;

using Zenject;

using BridaFen.Pulse.Domain.LocalizationModule.Services;


namespace BridaFen.Pulse.Presentation.Views.Guild
{
	public class GuildInfoView : MonoBehaviour
	{
		[SerializeField]
		private GameObject manageButton;

		public void SetView(bool canEdit)
		{
			manageButton.SetActive(canEdit);
		}
	}
}
