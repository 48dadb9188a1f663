/*
 * Deserializes a player's puzzle collection and offers a display order and a prize check over its
 * puzzles. The JSON "puzzle" object has string keys, and it is mapped onto Puzzle, keyed by long,
 * through CastToDictionary. PropagateDependencies stamps each puzzle with its board id, taken from
 * its dictionary key, and hands it this model's dependencies before the base propagation runs.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerCollection : ServerDataModel, IGamerCollection
    {
        public GamerCollection()
        {
        }

        [JsonProperty("_id")]
        public long Id { set; get; }

        [JsonProperty("records")]
        public long[] Records { set; get; }

        /// <summary>
        /// Private JSON bridge: every read or write goes through CastToDictionary, so Puzzle is the
        /// form the rest of the code uses.
        /// </summary>
        [JsonProperty("puzzle")]
		private Dictionary<string, GamerPuzzle> puzzle
		{
			set
			{
			    Puzzle = value.CastToDictionary<long, IGamerPuzzle, string, GamerPuzzle>();
			}
			get
			{
			    return Puzzle.CastToDictionary<string, GamerPuzzle, long, IGamerPuzzle>();
			}
		}
		
        public Dictionary<long, IGamerPuzzle> Puzzle { set; get; }

        public List<IGamerPuzzle> SortedPuzzle
        {
            get
            {
                var list = new List<IGamerPuzzle>(Puzzle.Values);
                // Higher Featured values come first because b is compared to a; ties fall back to
                // ascending PageOrder, so two puzzles with PageOrder 3 and 1 end up as 1 then 3.
                // List.Sort is not stable, so full ties may come out in any order.
                list.Sort((a, b) =>
                {
                    var featured = b.PuzzleBoardModel.Featured.CompareTo(a.PuzzleBoardModel.Featured);
                    return featured == 0 ? a.PuzzleBoardModel.PageOrder.CompareTo(b.PuzzleBoardModel.PageOrder) : featured;
                });
                
                return list;
            }
        }

        public override void PropagateDependencies()
        {
            if (Puzzle != null)
            {
                foreach (var puzzle in Puzzle)
                {
                    // The JSON carries the board id only as the dictionary key, so it is copied
                    // into PuzzleBoardId for each puzzle.
                    puzzle.Value.PuzzleBoardId = puzzle.Key;
                    puzzle.Value.CloneDependencies(this);
                }
            }
            
            base.PropagateDependencies();
        }

        public bool HasClaimablePuzzlePrizes
        {
            get
            {
                // A null Puzzle counts as nothing to claim; otherwise the loop stops at the first
                // puzzle with claimable prizes.
                if (Puzzle == null)
                {
                    return false;
                }
                
                foreach (var puzzle in Puzzle.Values)
                {
                    if (puzzle.HasClaimablePrizes)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
    }
}
