/*
 * Shows one guild's details with a join button and handles the join request. Initialize hides the
 * member list, enables the join button according to the player's current guild status, and asks
 * the member list to refresh for the model's guild id, passing ExitRefresh as its callback. Join
 * shows a spinner and calls the guild service. Success and the refresh error actions both end by
 * running the model's AcceptCallback, when present, and then closing, so the parent can act on the
 * change.
 */
using BridaFen.GuildModule;
using BridaFen.GuildModule.Constants;
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.Constants;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Controllers.Guild;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Popups.Dialog;
using BridaFen.Pulse.Presentation.Popups.Guild;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
	public class GuildInfoPopupController : BaseModelPopupController<GuildInfoPopupModel, GuildInfoPopupRequestData>
	{
		#region Fields and Properties

		[Inject]
		IPulseGuildService _guildService;

		[Inject]
		IErrorController _errorController;

		[Inject]
		private ILoadingService _loadingService;

		private LoadingType loadingType = LoadingType.SpinnerOverlay;

		/// <summary>
		/// Joining is blocked when the player is already in a guild or has a pending request for
		/// this very guild. For example, a pending request to guild 5 disables the button on guild
		/// 5's popup but leaves it enabled on guild 7's.
		/// </summary>
		bool JoinButtonEnabled
		{
            get
            {
				BridaFen.GuildModule.Models.Gamer.GamerGuild myGuildStatus = _guildService.GamerGuild;
				bool gamerCanNotJoin = myGuildStatus.IsInGuild || (myGuildStatus.IsPendingRequest && myGuildStatus.Id == _modelData.GuildId);
				return !gamerCanNotJoin;
            }
		}

		#endregion

		#region Dependency Injection
		#pragma warning disable 0649

		[SerializeField]
		private GuildMemberController guildMemberController;

		[SerializeField]
		private Button joinButton;

		#pragma warning restore 0649
		#endregion

		#region Public API

		public override void Initialize()
		{
			base.Initialize();

			guildMemberController.gameObject.SetActive(false);

			ConfigureJoinButton();
            
            guildMemberController.Refresh(_modelData.GuildId, false, ExitRefresh);
        }

		#endregion

		private void ConfigureJoinButton()
		{
			joinButton.interactable = JoinButtonEnabled;
        }

		#region UI Callbacks

		public void Cancel()
		{
			if( _modelData.CancelCallback != null )
				_modelData.CancelCallback();

			Close();
		}

		public void Join()
		{
            _loadingService.StartLoading(loadingType);

			_guildService.Join<GuildResponseBase>(
				_modelData.GuildId,
				HandleJoinResponse,
				HandleError
			);
		}

		#endregion

		#region Response Handlers

		private void HandleJoinResponse(GuildResponseBase response)
		{
			if( _modelData.AcceptCallback != null )
				_modelData.AcceptCallback();

			_loadingService.StopLoading(loadingType, LoadingSystemType.All);

            Close();
		}

		#endregion

		#region Error Handler
		private void HandleError(IErrors error)
		{
            _loadingService.StopLoading(loadingType, LoadingSystemType.All);
            // The spinner is stopped first. The error controller then receives a callback that
            // maps the error code to a guild action and runs it.
            _errorController.ProcessError(error, () => ExcecuteErrorAction(GuildErrors.GetActionFromErrorCode(error.ErrorCode)), ErrorConstants.ErrorAction.NONE);
        }
		#endregion

		private void ExitRefresh()
        {
            if (_modelData.AcceptCallback != null)
                _modelData.AcceptCallback();
            
            Close();
        }

		/// <summary>
		/// NONE, and any code that maps to an action outside these cases, leaves the popup open.
		/// </summary>
		private void ExcecuteErrorAction(GuildErrors.Actions errorAction)
		{
			switch (errorAction)
			{
				case GuildErrors.Actions.NONE://nothing need to process
					break;
				case GuildErrors.Actions.REFRESH_GUILD:
				case GuildErrors.Actions.REFRESH_GUILD_LIST://these actions are handled by parent scene
					if (_modelData.AcceptCallback != null)
						_modelData.AcceptCallback();
					Close();
					break;
				case GuildErrors.Actions.CLOSE_POPUP:
					Close();
					break;
			}
		}
	}
}
