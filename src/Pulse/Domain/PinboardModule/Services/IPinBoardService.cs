/*
 * Exposes the same pin board reads and requests as the repository, with every callback defaulting
 * to null so callers may leave them out. Claims come in two kinds: a whole board by its id, or one
 * achievement slot on that board, named by an int.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PinboardModule.Enums;

namespace BridaFen.Pulse.Domain.PinboardModule.Services
{
    public interface IPinBoardService
    {
        IGamerPinBoard GetActivePinBoard(PinBoardType type);

        IGamerPinBoard GetGamerPinBoard(long id);

        IPinBoard GetActiveEventPinBoardModel();

        int ActiveClaimCount(PinBoardType type);

        void PinBoardCheckup(Action onCheckupSuccess = null, Action<IErrors> onCheckupError = null);

        void PinBoardClaimBoard(long pinBoardId, Action<PinBoardClaimBoardResponse> onClaimBoardSuccess = null,
            Action<IErrors> onClaimBoardError = null);

        void PinBoardClaim(long pinBoardId, int achievementSlot, Action<PinBoardClaimResponse> onClaimSuccess = null,
            Action<IErrors> onClaimError = null);
    }
}
