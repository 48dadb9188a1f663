/*
 * Shows a guild rank as a localized name and a tinted icon. Configure first hides both and tints
 * the name, then the rank switch turns them back on with the matching localization key and colour.
 * Each widget is optional and is skipped when unassigned. Colours come from a serialized list of
 * rank and colour pairs, falling back to white when no entry matches.
 */
using System.Collections.Generic;
using BridaFen.GuildModule.Enums;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.LocalizationModule.Services;

using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.Guild
{
	using UI = UnityEngine.UI;
	public class GuildMemberRankView : MonoBehaviour
	{
		[Inject] private ILocalizationService _localizationService;

		[SerializeField] private UI.Image rankIcon;
		[SerializeField] private ExtendedTextController rankName;
		[SerializeField] private List<RankIconColorEntry> rankIconColors;

		private GuildRank rank;

		public void Initialize(GuildRank rank)
		{
			this.rank = rank;

			Configure();
		}

		private void Configure()
		{
			if (rankName != null)
			{
				rankName.Hide();
				rankName.Text.color = GetColorByRank(rank);
			}

			if (rankIcon != null)
			{
				rankIcon.enabled = false;
			}

			// Captain and None leave both widgets hidden, as does any rank without a case.
			switch (rank)
			{
				case GuildRank.Leader:
					if (rankName != null)
					{
						rankName.Show();
						rankName.Value = _localizationService.GetStringForKey("loc_guild_rank_leader");
					}

					if (rankIcon != null)
					{
						rankIcon.enabled = true;
						rankIcon.color = GetColorByRank(rank);
					}
					break;

				case GuildRank.Captain:
					break;

				case GuildRank.Officer:
					if (rankName != null)
					{
						rankName.Show();
						rankName.Value = _localizationService.GetStringForKey("loc_guild_rank_officer");
					}

					if (rankIcon != null)
					{
						rankIcon.enabled = true;
						rankIcon.color = GetColorByRank(rank);
					}
					break;

				case GuildRank.Member:
					if (rankName != null)
					{
						rankName.Show();
						rankName.Value = _localizationService.GetStringForKey("loc_guild_rank_member");
					}
					
					if (rankIcon != null)
					{
						rankIcon.enabled = true;
						rankIcon.color = GetColorByRank(rank);
					}
					break;

				case GuildRank.None:
					if (rankName != null)
					{
						rankName.Hide();
					}
					
					if (rankIcon != null)
					{
						rankIcon.enabled = false;
					}
					break;
			}
		}

		/// <summary>
		/// Linear search that returns the first entry for the rank, so later duplicates are
		/// ignored. A null list, an empty list or no match gives white.
		/// </summary>
		private Color32 GetColorByRank(GuildRank rank)
		{
			if (rankIconColors != null)
			{
				for (int i = 0; i < rankIconColors.Count; i++)
				{
					if (rankIconColors[i].Rank == rank)
					{
						return rankIconColors[i].color;
					}
				}
			}

			return Color.white;
		}

		/// <summary>
		/// Serializable so that the colour list can be edited in the inspector.
		/// </summary>
		[System.Serializable]
		public class RankIconColorEntry
		{
			[SerializeField] public GuildRank Rank;
			[SerializeField] public Color32 color;
		}
	}
}
