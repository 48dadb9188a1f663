/*
 * Gamer's state on one puzzle board, read from JSON: checked, claimable and claimed card numbers.
 * The board's master entry is looked up by PuzzleBoardId on each access.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerPuzzle : ServerDataModel, IGamerPuzzle
	{
		[JsonProperty("checked")]
		public int[] Checked { get; set; }

		[JsonProperty("claimable")]
		public int[] Claimable { get; set; }

		[JsonProperty("claimed")]
		public int[] Claimed { get; set; }

		public long PuzzleBoardId { get; set; }

		public IPuzzleBoard PuzzleBoardModel
		{
			get { return DataModelService.GetMasterDataModelEntryById<IPuzzleBoard>(this.PuzzleBoardId); }
		}

		/// <summary>
		/// Counts checked cards against the board's TotalCards: NO_CARDS when there are none,
		/// SOME_CARDS when fewer than the total, and ALL_CARDS otherwise.
		/// </summary>
		public GamerConstants.PuzzleCardsStatus PuzzleCardStatus
		{
			get
			{
				if (this.Checked.Length == 0)
				{
					return GamerConstants.PuzzleCardsStatus.NO_CARDS;
				}

				if (this.Checked.Length < this.PuzzleBoardModel.TotalCards)
				{
					return GamerConstants.PuzzleCardsStatus.SOME_CARDS;
				}

				return GamerConstants.PuzzleCardsStatus.ALL_CARDS;
			}
		}

		public bool HasClaimablePrizes { get { return Claimable.Length > 0; } }
	}
}
