/*
 * Gives callers the test repository's JSON-to-response helpers: one deserializes a response
 * directly, and the other first substitutes tokens from a dictionary into the JSON text. Both
 * forward unchanged to IBattleTestRepository, which must be non-null at construction.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using BridaFen.Pulse.Domain.BattleTestModule.Constants;
using BridaFen.Pulse.Domain.BattleTestModule.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Supernova.Client;
using BridaFen.Pulse.Domain.Networking.Responses;

using Newtonsoft.Json;

using BridaFen.Pulse.Domain.BattleTestModule.Repositories;

namespace BridaFen.Pulse.Domain.BattleTestModule.Services 
{
    public class BattleTestService : IBattleTestService 
	{
		private IBattleTestRepository _battleTestRepository;
        public BattleTestService(IBattleTestRepository battleTestRepository) 
		{
			if(battleTestRepository == null) 
			{
				throw new ArgumentNullException("battleTestRepository == null");
			}
			_battleTestRepository = battleTestRepository;
        }
		
		public T CreateResponseFromJSON<T>(string json) where T : BaseResponse
		{
			return _battleTestRepository.CreateResponseFromJSON<T>(json);
		}

		public T CreateResponseFromJSONWithTokenDictionary<T>(string json, Dictionary<string, string> tokens) where T : BaseResponse
		{
			// Tokens are replaced before parsing, so a token's value can insert any JSON text, not
			// only the contents of a quoted string.
			return _battleTestRepository.CreateResponseFromJSONWithTokenDictionary<T>(json, tokens);
		}
    }
}
