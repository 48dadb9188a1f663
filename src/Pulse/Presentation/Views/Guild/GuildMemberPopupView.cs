/*
 * Popup for one guild member. Initialize stores the controller, fills the embedded member view
 * from its GuildMember, then picks a button set by popup type. Active members get promote, demote,
 * kick and OK; any other popup type gets accept, decline and the pending-member text.
 */
using BridaFen.Pulse.App.Controllers.Guild;

using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Guild
{
	using UI = UnityEngine.UI;
	public class GuildMemberPopupView : MonoBehaviour
	{
		[SerializeField] private GuildMemberView guildMemberView;

		[SerializeField] private UI.Button promoteButton;
		[SerializeField] private UI.Button demoteButton;
		[SerializeField] private UI.Button kickButton;
		[SerializeField] private UI.Button acceptButton;
		[SerializeField] private UI.Button declineButton;
		[SerializeField] private UI.Button okButton;
		[SerializeField] private UI.Text pendingMemberAcceptText;

		private GuildMemberPopupController controller;

		public void Initialize(GuildMemberPopupController controller)
		{
			this.controller = controller;
			
			guildMemberView.Initialize(controller.GuildMember);
			
			Setup();
		}

		private void Setup()
		{
			// Each branch turns off the other set, so the two button groups are never shown
			// together.
			if (controller.PopupType == GuildMemberPopupController.PopupTypeEnum.ACTIVE_MEMBER)
			{
				acceptButton.gameObject.SetActive(false);
				declineButton.gameObject.SetActive(false);
				pendingMemberAcceptText.enabled = false;

				// Shown here, then narrowed by the controller's visibility flags in
				// UpdateAdminActiveMemberButtons.
				promoteButton.gameObject.SetActive(true);
				demoteButton.gameObject.SetActive(true);
				kickButton.gameObject.SetActive(true);
				okButton.gameObject.SetActive(true);

				UpdateAdminActiveMemberButtons();
			}
			else
			{
				promoteButton.gameObject.SetActive(false);
				demoteButton.gameObject.SetActive(false);
				kickButton.gameObject.SetActive(false);
				okButton.gameObject.SetActive(false);
				acceptButton.gameObject.SetActive(true);
				declineButton.gameObject.SetActive(true);
				pendingMemberAcceptText.enabled = true;
			}
		}

		/// <summary>
		/// Visibility and interactivity come from separate controller flags, so a button can be
		/// visible but disabled.
		/// </summary>
		private void UpdateAdminActiveMemberButtons()
		{
			promoteButton.gameObject.SetActive(controller.PromoteVisible);
			demoteButton.gameObject.SetActive(controller.DemoteVisible);
			kickButton.gameObject.SetActive(controller.KickVisible);
			
			promoteButton.interactable = controller.CanPromote;
			demoteButton.interactable = controller.CanDemote;
			kickButton.interactable = controller.CanKick;
		}
	}
}
