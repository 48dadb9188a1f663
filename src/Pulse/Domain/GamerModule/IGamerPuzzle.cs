/*
 * A gamer's state on one puzzle board: the board id and model, a status, and int arrays of
 * checked, claimable and claimed entries, with a flag for claimable prizes.
 */
using UnityEngine;
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.StageModule.Constants;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerPuzzle : IDataModel, IServerDataModel
    {
        long PuzzleBoardId { get; set; }
        IPuzzleBoard PuzzleBoardModel { get; }
        GamerConstants.PuzzleCardsStatus PuzzleCardStatus { get; }

        int[] Checked { get; set; }

        int[] Claimable { get; set; }

        int[] Claimed { get; set; }

        bool HasClaimablePrizes { get; }

    }
}
