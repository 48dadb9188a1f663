/*
 * Reads the current gamer's pin boards and the pin board master data, and sends checkup, claim and
 * board-claim requests to the server. Gamer boards are sorted by their model's Order, and the
 * active and by-type lookups use that sorted list, so the first match has the lowest Order. Each
 * request method wraps the caller's callbacks, so a null callback is simply skipped.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PinboardModule.Enums;
using BridaFen.Pulse.Domain.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaFen.Pulse.Domain.PinboardModule.Repositories
{
	public class PinBoardRepository : IPinBoardRepository
	{
		protected IGamerService _gamerService;
		protected IServerCommunicationService _serverCommunicationService;
		protected IDataModelService _dataModelService;

		public PinBoardRepository(IGamerService gamerService, IServerCommunicationService serverCommunicationService, IDataModelService dataModelService)
		{
			if (gamerService == null)
			{
				throw new System.ArgumentNullException("gamerService == null");
			}
			if (serverCommunicationService == null)
			{
				throw new System.ArgumentNullException("serverCommunicationService == null");
			}
			if (dataModelService == null)
			{
				throw new System.ArgumentNullException("dataModelService == null");
			}

			_gamerService = gamerService;
			_serverCommunicationService = serverCommunicationService;
			_dataModelService = dataModelService;
		}

		/// <summary>
		/// Returns null, not an empty list, when the gamer has no pin board dictionary, so callers
		/// must check for null. Boards are sorted ascending by PinBoardModel.Order. List.Sort is
		/// not stable, so boards with equal Order may come in any order.
		/// </summary>
		protected virtual List<IGamerPinBoard> AllGamerPinBoards
		{
			get
			{
				IGamer gamer = _gamerService.GetCurrentGamer();

				if (gamer.PinBoard == null)
				{
					return null;
				}

				List<IGamerPinBoard> pinBoards = gamer.PinBoard.Values.ToList();
				pinBoards.Sort((IGamerPinBoard x, IGamerPinBoard y) =>
				{
					int order = x.PinBoardModel.Order.CompareTo(y.PinBoardModel.Order);
					return order;
				});

				return pinBoards;
			}
		}

		/// <summary>
		/// Keeps only boards with IsActive set and passes through the null from AllGamerPinBoards.
		/// </summary>
		protected virtual List<IGamerPinBoard> ActivePinBoards
		{
			get
			{
				var pinBoardsList = AllGamerPinBoards;
				if (pinBoardsList != null)
				{
					return pinBoardsList.FindAll(p => p.IsActive);
				}
				return null;
			}
		}

		/// <summary>
		/// All pin board models from master data, in dictionary enumeration order and unsorted.
		/// </summary>
		protected virtual List<IPinBoard> AllPinBoardModels
		{
			get
			{
				return _dataModelService.GetDictionaryMasterDataModel<IPinBoard>().Values.ToList();
			}
		}

		/// <summary>
		/// Returns the first active board of the given type by Order, or null when there is no
		/// match or the gamer has no boards.
		/// </summary>
		public IGamerPinBoard GetActivePinBoard(PinBoardType type)
		{
			var list = ActivePinBoards;
			if (list != null)
			{
				return list.FirstOrDefault(p => p.PinBoardModel.TypeEnum == type);
			}
			return null;
		}

		public IGamerPinBoard GetGamerPinBoard(long id)
		{
			var list = AllGamerPinBoards;
			if (list == null)
			{
				return null;
			}
			return list.FirstOrDefault(p => p.Id == id);
		}

		public IPinBoard GetActiveEventPinBoardModel()
		{
			// Searches master data rather than the gamer's boards, so the result can exist even
			// when the gamer has no matching board.
			return AllPinBoardModels.FirstOrDefault(p => p.TypeEnum == PinBoardType.EVENT && p.IsActive);
		}

		/// <summary>
		/// Counts the claims to show for a type's active board. It is zero when there is no such
		/// board; otherwise it is the board's claimable achievement count, raised to 1 when that
		/// count is 0 and the status is COMPLETED. For example, 0 claimable on a completed board
		/// gives 1, and 2 claimable gives 2.
		/// </summary>
		public int ActiveClaimCount(PinBoardType type)
		{
			IGamerPinBoard pinBoard = GetActivePinBoard(type);
			if (pinBoard == null)
			{
				return 0;
			}

			int claimable = pinBoard.ClaimableAchievementCount;
			// 条件達成可能な実績はないが新規ボードになるとき
			if (claimable == 0 && pinBoard.StatType == BridaFen.Pulse.Domain.PinboardModule.Enums.PinBoardProgressStatus.COMPLETED)
			{
				claimable = 1;
			}

			return claimable;
		}

		/// <summary>
		/// The response body is ignored; on success the caller is only signalled, with no
		/// arguments.
		/// </summary>
		public void PinBoardCheckup(Action onCheckupSuccess, Action<IErrors> onCheckupError)
		{
			PinBoardCheckupRequest request = new PinBoardCheckupRequest();
			_serverCommunicationService.SupernovaPostRequest<BaseResponse>(request,
				(BaseResponse response) => 
				{
					if (onCheckupSuccess != null)
					{
						onCheckupSuccess();
					}
				}, 
				(IErrors error) =>
				{
					if (onCheckupError != null)
					{
						onCheckupError(error);
					}
				});
		}

		/// <summary>
		/// Passes the whole claim response to the caller, including the claimed achievements
		/// dictionary.
		/// </summary>
		public void PinBoardClaim(long pinBoardId, int achievementSlot,
			Action<PinBoardClaimResponse> onClaimSuccess,
			Action<IErrors> onClaimError)
		{
			PinBoardClaimRequest request = new PinBoardClaimRequest(pinBoardId, achievementSlot);
			_serverCommunicationService.SupernovaPostRequest<PinBoardClaimResponse>(request,
				(PinBoardClaimResponse response) => 
				{
					if (onClaimSuccess != null)
					{
						onClaimSuccess(response);
					}
				}, 
				(IErrors error) =>
				{
					if (onClaimError != null)
					{
						onClaimError(error);
					}
				});
		}

		public void PinBoardClaimBoard(long pinBoardId,
			Action<PinBoardClaimBoardResponse> onClaimBoardSuccess,
			Action<IErrors> onClaimBoardError)
		{
			PinBoardClaimBoardRequest request = new PinBoardClaimBoardRequest(pinBoardId);
			_serverCommunicationService.SupernovaPostRequest<PinBoardClaimBoardResponse>(request,
				(PinBoardClaimBoardResponse response) =>
				{
					if (onClaimBoardSuccess != null)
					{
						onClaimBoardSuccess(response);
					}
				},
				(IErrors error) =>
				{
					if (onClaimBoardError != null)
					{
						onClaimBoardError(error);
					}
				});
		}
	}
}
