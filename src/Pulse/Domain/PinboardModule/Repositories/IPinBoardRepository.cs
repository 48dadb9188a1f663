/*
 * Reads pin board state by type or by id, returns the active claim count for a type, and sends
 * checkup, whole-board claim and single-slot claim requests. The claim requests reply with fixed
 * response types. Every callback is required here, while the service layer lets them default to
 * null.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PinboardModule.Enums;

namespace BridaFen.Pulse.Domain.PinboardModule.Repositories
{
    public interface IPinBoardRepository
    {
        IGamerPinBoard GetActivePinBoard(PinBoardType type);

        IGamerPinBoard GetGamerPinBoard(long id);

        IPinBoard GetActiveEventPinBoardModel();

        int ActiveClaimCount(PinBoardType type);

        void PinBoardCheckup(Action onCheckupSuccess, Action<IErrors> onCheckupError);

        void PinBoardClaimBoard(long pinBoardId, Action<PinBoardClaimBoardResponse> onClaimBoardSuccess,
            Action<IErrors> onClaimBoardError);

        void PinBoardClaim(long pinBoardId, int achievementSlot, Action<PinBoardClaimResponse> onClaimSuccess,
            Action<IErrors> onClaimError);
    }
}
