/*
 * A gamer's collection: an id, a long array of records, and puzzles keyed by long, with a sorted
 * list view and a flag for claimable puzzle prizes.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using Newtonsoft.Json;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public interface IGamerCollection : IDataModel, IServerDataModel
	{
		long Id { get; set; }

		long[] Records { get; set; }

		Dictionary<long, IGamerPuzzle> Puzzle { get; set; }
		List<IGamerPuzzle> SortedPuzzle { get; }
		bool HasClaimablePuzzlePrizes { get; }
	}
}
