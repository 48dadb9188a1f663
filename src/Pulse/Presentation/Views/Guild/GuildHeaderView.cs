/*
 * Fills a guild header from the values passed to SetView: leader, power, member counts, name and
 * icon. SetView stores the edit-mode flag before writing the name, and that flag decides whether
 * the name goes into the editable input or the plain text. The icon is loaded through a
 * SpriteProxy and released by CleanResources.
 */
using UnityEngine;
using UnityEngine.Events;

using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;
using BridaFen.Utils;
using GuildController = BridaFen.Pulse.App.Controllers.Guild.GuildController;

namespace BridaFen.Pulse.Presentation.Views.Guild
{
	using UI = UnityEngine.UI;
	public class GuildHeaderView : MonoBehaviour
	{
		[SerializeField] private SpriteProxy guildIconProxy;
		[SerializeField] private UI.Text leaderNameText;
		[SerializeField] private UI.Text guildPowerText;
		[SerializeField] private UI.Text guildNameText;
		[SerializeField] private UI.InputField editNameInput;
		[SerializeField] private UI.Text membersCurrentCountText;
		[SerializeField] private UI.Text membersTotalCountText;

		private bool isTitleInEditMode;

		/// <summary>
		/// Write-only, and it writes just one field, so the field for the other mode keeps its old
		/// text.
		/// </summary>
		private string CurrentGuildName
		{
			set
			{
				if (isTitleInEditMode)
				{
					editNameInput.text = value;
				}
				else
				{
					guildNameText.text = value;
				}
			}
		}

		public void SetView(
			bool isTitleInEditMode,
			string leaderName,
			int currentMembers,
			int maxMembers,
			int totalStrength,
			AssetBundleLoadInfo assetBundleInfo,
			string guildName,
			Tuple<int, int> guildNameLimit,
			UnityAction<string> onGuildNameEndEditCallback)
		{
			this.isTitleInEditMode = isTitleInEditMode;

			// Only the tuple's Second value is used, as the input's character limit.
			editNameInput.characterLimit = guildNameLimit.Second;
			// Listeners are cleared first so that calling SetView again does not leave earlier
			// callbacks firing on end edit.
			editNameInput.onEndEdit.RemoveAllListeners();
			if (onGuildNameEndEditCallback != null)
			{
				editNameInput.onEndEdit.AddListener(onGuildNameEndEditCallback);
			}

			leaderNameText.text = leaderName;
			guildPowerText.text = string.Empty + totalStrength;
			membersCurrentCountText.text = string.Empty + currentMembers;
			// Shown as a slash and the maximum beside the current count; for example, 12 and 30
			// give "12" and "/30".
			membersTotalCountText.text = "/" + maxMembers;

			CurrentGuildName = guildName;

			SetGuildIcon(assetBundleInfo);
		}

		public void SetGuildIcon(AssetBundleLoadInfo assetBundleInfo)
		{
			guildIconProxy.ChangeAsset(assetBundleInfo);
		}

		public void CleanResources()
		{
			guildIconProxy.Clear();
		}
	}
}
