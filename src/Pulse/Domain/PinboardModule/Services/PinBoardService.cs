using System;
using System.Linq;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PinboardModule.Repositories;

namespace BridaFen.Pulse.Domain.PinboardModule.Services
{
    /// <summary>
    /// Thin service over the pin board repository; every call is passed straight through.
    /// </summary>
    public class PinBoardService : IPinBoardService
    {
        private IPinBoardRepository _pinBoardRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="PinBoardService"/> class.
        /// </summary>
        /// <param name="pinBoardRepository">Pin board repository.</param>
        public PinBoardService(IPinBoardRepository pinBoardRepository)
        {
            // Fails at construction so later calls never hit a null repository.
            if (pinBoardRepository == null)
            {
                throw new ArgumentNullException("pinBoardRepository == null");
            }

            _pinBoardRepository = pinBoardRepository;
        }

        /// <summary>
        /// Gets the current or first active pin board based on PinBoardType.
        /// </summary>
        /// <returns>The current active PinBoard.</returns>
        /// <param name="type">Type.</param>
        public GamerModule.IGamerPinBoard GetActivePinBoard(Enums.PinBoardType type)
        {
            return _pinBoardRepository.GetActivePinBoard(type);
        }

        /// <summary>
        /// Gets the pin board from id.
        /// </summary>
        /// <returns>The board from identifier.</returns>
        /// <param name="id">Identifier.</param>
        public GamerModule.IGamerPinBoard GetGamerPinBoard(long id)
        {
            return _pinBoardRepository.GetGamerPinBoard(id);
        }

        /// <summary>
        /// Gets the current or first active event pin board.
        /// </summary>
        /// <returns>The active event pin board model.</returns>
        public IPinBoard GetActiveEventPinBoardModel()
        {
            return _pinBoardRepository.GetActiveEventPinBoardModel();
        }

        /// <summary>
        /// The current active claimable achievement count.
        /// </summary>
        /// <returns>The claim count.</returns>
        /// <param name="type">Type.</param>
        public int ActiveClaimCount(Enums.PinBoardType type)
        {
            // The count comes from the repository and is not recomputed here.
            return _pinBoardRepository.ActiveClaimCount(type);
        }
		/// <summary>
        /// Pins the board checkup.
        /// </summary>
        /// <param name="onCheckupSuccess">On checkup success.</param>
        /// <param name="onCheckupError">On checkup error.</param>
        public void PinBoardCheckup(Action onCheckupSuccess = null, Action<IErrors> onCheckupError = null)
        {
            // Both callbacks may be null; the repository receives them unchanged.
            _pinBoardRepository.PinBoardCheckup(onCheckupSuccess, onCheckupError);
        } 

        /// <summary>
        /// Pins the board claim board.
        /// </summary>
        /// <param name="pinBoardId">Pin board identifier.</param>
        /// <param name="onClaimBoardSuccess">On claim board success.</param>
        /// <param name="onClaimBoardError">On claim board error.</param>
        public void PinBoardClaimBoard(long pinBoardId, Action<PinBoardClaimBoardResponse> onClaimBoardSuccess = null, Action<IErrors> onClaimBoardError = null) 
        {
            // Claims the whole board by id, as opposed to one achievement slot in PinBoardClaim.
            _pinBoardRepository.PinBoardClaimBoard(pinBoardId, onClaimBoardSuccess, onClaimBoardError);
        } 

        /// <summary>
        /// Claims an achievement slot of the pin board.
        /// </summary>
        /// <param name="pinBoardId">Pin board identifier.</param>
        /// <param name="achievementSlot">Achievement slot.</param>
        /// <param name="onClaimSuccess">On claim success.</param>
        /// <param name="onClaimError">On claim error.</param>
        public void PinBoardClaim(long pinBoardId, int achievementSlot, Action<PinBoardClaimResponse> onClaimSuccess = null, Action<IErrors> onClaimError = null) 
        {
            // The slot index is forwarded without range checking; an out-of-range slot is left to
            // the repository or server.
            _pinBoardRepository.PinBoardClaim(pinBoardId, achievementSlot, onClaimSuccess, onClaimError);
        } 

    }
}
