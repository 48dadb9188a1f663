/*
 * Declares two ways to send a POST request. The first takes an endpoint, a body and optional extra
 * query entries; the second takes a prebuilt request. Both report through callbacks, with either a
 * typed BaseResponse subclass or an IErrors. The new() constraint lets an implementation construct
 * the response type itself.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.SupernovaModule.Services
{
	public interface ISupernovaService
	{
		void SupernovaPostRequest<T>(string endpoint, object postData, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback, Dictionary<string, string> additionalQueries = null) where T : BaseResponse, new();

		void SupernovaPostRequest<T>(BaseRequest request, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
	}
}
