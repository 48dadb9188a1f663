/*
 * Builds battle test responses from JSON. Token substitution can first be applied to the raw text;
 * the factory then deserializes it, and responses that are a DataModelResponse get dependency
 * injection. The token variant feeds its rewritten string into CreateResponseFromJSON, so both
 * paths end with the same injection step.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using BridaFen.Pulse.Domain.BattleTestModule.Factories;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.MasterDataModule.Services;

namespace BridaFen.Pulse.Domain.BattleTestModule.Repositories
{
	public class BattleTestRepository : IBattleTestRepository
	{
		private IBattleTestFactory _battleTestFactory;
		private IDataModelService _dataModelService;

		public BattleTestRepository(IBattleTestFactory battleTestFactory, IDataModelService dataModelService) 
		{
			_battleTestFactory = battleTestFactory;
			_dataModelService = dataModelService;
        }

        public T CreateResponseFromJSON<T>(string json) where T : BaseResponse
        {
			T response = _battleTestFactory.CreateResponseFromJSON<T>(json);
			InjectResponse(response);
			return response;
        }

		public T CreateResponseFromJSONWithTokenDictionary<T>(string json, Dictionary<string, string> tokens) where T : BaseResponse
		{
			string newJSON = ProcessTokens(json, tokens);
			return CreateResponseFromJSON<T>(newJSON);
		}
		
		private void InjectResponse(BaseResponse response)
		{
			// Other response types are returned untouched. The data model service is assigned
			// before PropagateDependencies and then OnPostInject run.
			if(response is DataModelResponse) 
			{
				DataModelResponse dataModelResponse = response as DataModelResponse;
				dataModelResponse.DataModelService = _dataModelService;
				dataModelResponse.PropagateDependencies();
                dataModelResponse.OnPostInject();
            }
		}

		private string ProcessTokens(string json, Dictionary<string, string> tokens)
		{
			// Replaces plain substrings in dictionary enumeration order. Later keys also search
			// text that earlier values inserted, so keys that contain one another depend on that
			// order.
			foreach(KeyValuePair<string, string> token in tokens) {
				if(json.Contains(token.Key))
				{
					json = json.Replace(token.Key, token.Value);
				}
			}
			return json;
		}
    }
}
