/*
 * Drives a guild search screen. Clicking search stores the input text and restarts a refresh
 * coroutine, which shows loading, waits for the list controller to load results for that text, and
 * then shows the create-guild button only when the gamer is not in a guild. A status change
 * reported by the list returns the screen to its initial state.
 */
using System.Collections;
using BridaFen.GuildModule.Constants;
using BridaFen.Pulse.Domain.GuildModule.Services;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Guild
{
	public class GuildSearchController : GuildSubSceneController
	{
		#region Variables

		[SerializeField]
		private GuildSearchListController searchListController;
		[SerializeField]
		private GameObject createGuildButton;
		[SerializeField]
		private InputField searchInput;
		
		[Inject] private IPulseGuildService _guildService;
		
		/// <summary>
		/// Changes only on a search click, so typing alone doesn't change what Refresh loads.
		/// </summary>
		private string searchString = string.Empty;

		#endregion

		#region Public Methods

		public override void LoadInitialState()
		{
			searchString = string.Empty;
			searchInput.characterLimit = GuildConstants.GUILD_NAME_TEXT_LIMITS.Second;
			searchInput.text = searchString;
		}

		public override void CleanResources()
		{
			searchListController.CleanResources();
		}
		
		public override void Refresh()
		{
			StartRefresh();
		}

		#endregion

		#region Private Methods

		private void StartRefresh()
		{
			// Stopping running coroutines first keeps an older, slower refresh from finishing
			// after a newer search.
			StopAllCoroutines();
			StartCoroutine(RefreshRoutine());
		}

		private IEnumerator RefreshRoutine()
		{
			StartLoading(false);
			yield return StartCoroutine(
				searchListController.Refresh(searchString, HandleGuildStatusChanged)
			);
			
			createGuildButton.SetActive(!_guildService.GamerGuild.IsInGuild);
			
			StopLoading();
		}
		#endregion

		#region Event Methods

		public void OnSearchClicked()
		{
			searchString = searchInput.text;
			StartRefresh();
		}

		private void HandleGuildStatusChanged()
		{
			OnGoToInitialState?.Invoke();
		}

		#endregion
	}
}
