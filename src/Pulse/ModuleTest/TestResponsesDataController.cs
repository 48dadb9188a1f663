/*
 * Serves canned server responses for test scenes. Each TestReponseDataFileSet holds JSON
 * TextAssets under an Id and can replace token strings in their text. TestResponsesDataController
 * picks a set by the current data id and chooses a file from the requested response type's class
 * name. It then asks the battle test service to build the response object from that text.
 * SetBattleTestService and SetDataId must run before any Create call. Token data must be set
 * before the response text is read.
 */
using BridaFen.Pulse.Domain.BattleTestModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.ModuleTest
{
    [System.Serializable]
    public class TestReponseDataFileSet
    {
        public string Id;

        /// <summary>
        /// When false, token data is dropped and the text is returned unchanged.
        /// </summary>
        public bool UseTokens;

        public TextAsset PreLoginResponseFile;
        public TextAsset LoginResponseFile;
        public TextAsset BattleInitResponseFile;
        public TextAsset BattleMulliganResponseFile;

        public TextAsset[] SelectCardResponseFiles;

        private Dictionary<string, string> tokenData;

        /// <summary>
        /// Token data is stored only when UseTokens is true; otherwise the call does nothing.
        /// </summary>
        public void SetTokenData(Dictionary<string, string> tokenData)
        {
            if (UseTokens)
            {
                this.tokenData = tokenData;
            }
        }        

        /// <summary>
        /// A missing asset gives an empty string. Otherwise the asset text is returned, with tokens
        /// replaced when UseTokens is set.
        /// </summary>
        private string TryGetResponseText(TextAsset textAsset)
        {
            string responseString = string.Empty;
            if (textAsset == null)
            {
                return responseString;
            }

            responseString = textAsset.text;
            if (UseTokens)
            {
                responseString = PopulateTokens(responseString);
            }    

            return responseString;

        }

        public string PreLoginResponse
        {
            get { return TryGetResponseText(PreLoginResponseFile); }
        }

        public string LoginResponse
        {
            get { return TryGetResponseText(LoginResponseFile); }
        }

        public string BattleInitResponse
        {
            get { return TryGetResponseText(BattleInitResponseFile); }
        }

        public string BattleMulliganResponse
        {
            get { return TryGetResponseText(BattleMulliganResponseFile); }
        }

        /// <summary>
        /// An index past the end of SelectCardResponseFiles gives an empty string.
        /// </summary>
        public string GetSelectCardResponse(int index)
        {
            if (index < SelectCardResponseFiles.Length)
            {
                return TryGetResponseText(SelectCardResponseFiles[index]);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Plain substring replacement, key by key. For example, with {"HERO_HP": "900"}, every
        /// "HERO_HP" in the text becomes "900". Keys are applied in the dictionary's enumeration
        /// order, so text inserted by one key can still be matched by a later key.
        /// </summary>
        private string PopulateTokens(string tokenizedString)
        {
            if (tokenData == null || tokenData.Count == 0)
            {
                return tokenizedString;
            }

            foreach (string tokenKey in tokenData.Keys)
            {                
                if (tokenizedString.Contains(tokenKey))
                {                    
                    tokenizedString = tokenizedString.Replace(tokenKey, tokenData[tokenKey]);
                }
            }
            return tokenizedString;
        }

    }


    /// <summary>
    /// Set up as an asset with token and id state held only in memory. SetBattleTestService,
    /// SetDataId and optionally SetTokenData configure it before responses are requested.
    /// </summary>
    [CreateAssetMenu]
    public class TestResponsesDataController : ScriptableObject, ITestResponsesData
    {

        private IBattleTestService BattleTestService { get; set; }

        public List<TestReponseDataFileSet> testReponseDataFileSets = new List<TestReponseDataFileSet>();

        private string currentDataId;
        private Dictionary<string, string> TokenData { get; set; }

        public void SetBattleTestService(IBattleTestService battleTestService)
        {
            BattleTestService = battleTestService;
        }

        public void SetDataId(string dataId)
        {
            currentDataId = dataId;
        }
        /// <summary>
        /// Forwards the same dictionary to every set. Sets without UseTokens ignore it.
        /// </summary>
        public void SetTokenData(Dictionary<string, string> tokenData)
        {
            foreach (var dataSet in testReponseDataFileSets)
            {
                dataSet.SetTokenData(tokenData);
            }
        }



        /// <summary>
        /// Finds the set whose Id equals the current data id; no match returns null. A type name
        /// with no mapping here leaves the text empty.
        /// </summary>
        public T CreateResponseWithType<T>() where T : BaseResponse
        {
            var dataSet = testReponseDataFileSets.Find(x => x.Id.Equals(currentDataId));

            if (dataSet == null)
            {
                return null;
            }

            // Despite its name, this variable holds the response JSON text read from the asset,
            // not a file path.
            string jsonResponseFilePath = string.Empty;

            // Check in Dictionary 
            var tableDictionary = new Dictionary<string, int>
                {
                    {"PreLoginResponse", 0},
                    {"LoginResponse", 1},
                    {"BattleInitResponse", 2},
                    {"BattleMulliganResponse", 3}
                };

            if (tableDictionary.TryGetValue(typeof(T).Name, out var option))
            {
                switch (option)
                {
                    case 0: // "PreLoginResponse"
                        jsonResponseFilePath = dataSet.PreLoginResponse;
                        break;
                    case 1: // "LoginResponse"
                        jsonResponseFilePath = dataSet.LoginResponse;
                        break;
                    case 2: // "BattleInitResponse"
                        jsonResponseFilePath = dataSet.BattleInitResponse;
                        break;
                    case 3: // "BattleMulliganResponse"
                        jsonResponseFilePath = dataSet.BattleMulliganResponse;
                        break;
                }
            }



            // Unmatched type names and missing assets reach CreateResponseFromJSON as an empty
            // string.
            return BattleTestService.CreateResponseFromJSON<T>(jsonResponseFilePath); ;
        }

        /// <summary>
        /// Only the type name GamerBattleSessionLong is mapped; it reads the select-card file at
        /// the given index. An index past the end, or any other type, passes an empty string on.
        /// </summary>
        public T CreateResponseWithTypeAndIndex<T>(int index) where T : BaseResponse
        {
            var dataSet = testReponseDataFileSets.Find(x => x.Id.Equals(currentDataId));

            if (dataSet == null)
            {
                return null;
            }

            string jsonResponseFilePath = string.Empty;

            // Check in Dictionary 
            var tableDictionary = new Dictionary<string, int>
                {
                    {"GamerBattleSessionLong", 0}
                };

            if (tableDictionary.TryGetValue(typeof(T).Name, out var option))
            {
                switch (option)
                {
                    case 0: // "GamerBattleSessionLong"
                        if (index < dataSet.SelectCardResponseFiles.Length)
                        {
                            jsonResponseFilePath = dataSet.GetSelectCardResponse(index);
                        }

                        break;
                }
            }

            return BattleTestService.CreateResponseFromJSON<T>(jsonResponseFilePath); ;
        }



    }
}
