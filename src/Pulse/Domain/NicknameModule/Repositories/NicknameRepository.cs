/*
 * Nickname data access. SetNickname POSTs a SetNicknameRequest through the server communication
 * service, and IsValidNickname checks the length locally without a server call.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.NicknameModule.Constants;
using System;

namespace BridaFen.Pulse.Domain.NicknameModule.Repositories
{
	public class NicknameRepository : INicknameRepository
	{
		private IServerCommunicationService _serverCommunicationService;

		public NicknameRepository(IServerCommunicationService serverCommunicationService)
		{
			if (serverCommunicationService == null)
			{
				throw new ArgumentNullException("serverCommunicationService == null");
			}

			_serverCommunicationService = serverCommunicationService;
		}

		public void SetNickname<T>(string nickname, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
		{
			SetNicknameRequest request = new SetNicknameRequest(nickname);
			_serverCommunicationService.SupernovaPostRequest(request, onSuccessCallback, onErrorCallback);
		}

		/// <summary>
		/// Null or empty fails. Otherwise the length must lie between MinCharacters and
		/// MaxCharacters inclusive: with 4 and 9, "abc" fails, "abcd" and a 9-character name pass,
		/// and 10 characters fail. The characters themselves are not checked.
		/// </summary>
		public bool IsValidNickname(string nickname)
		{
			if (string.IsNullOrEmpty(nickname))
			{
				return false;
			}

			if (nickname.Length < NicknameConstants.MinCharacters || nickname.Length > NicknameConstants.MaxCharacters)
			{
				return false;
			}

			return true;
		}
	}
}
