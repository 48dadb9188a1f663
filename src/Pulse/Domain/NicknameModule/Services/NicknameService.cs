/*
 * Passes nickname setting and validation straight to the repository, which must be supplied at
 * construction.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.NicknameModule.Repositories;
using System;

namespace BridaFen.Pulse.Domain.NicknameModule.Services
{
	public class NicknameService : INicknameService
	{
		private INicknameRepository nicknameRepository;

		public NicknameService(INicknameRepository nicknameRepository)
		{
			if (nicknameRepository == null)
			{
				throw new ArgumentNullException("nicknameRepository == null");
			}
			this.nicknameRepository = nicknameRepository;
		}

		/// <summary>
		/// The request, the response type and both callbacks go to the repository unchanged.
		/// </summary>
		public void SetNickname<T>(string nickname, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
		{
			nicknameRepository.SetNickname<T>(nickname, onSuccessCallback, onErrorCallback);
		}

		/// <summary>
		/// This is a local length check only; it does not contact the server.
		/// </summary>
		public bool IsValidNickname(string nickname)
		{
			return nicknameRepository.IsValidNickname(nickname);
		}
	}
}
