/*
 * Request that places a URL-escaped identifier in AdditionalQueries under key "identifier"; Path
 * is "/pvp/validate".
 */
using Newtonsoft.Json;
using UnityEngine;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class PvpOpponentValidateRequest : BaseRequest
    {
        public PvpOpponentValidateRequest(string identifier)
        {
            identifier = WWW.EscapeURL(identifier);
            // A new dictionary is assigned here, replacing whatever AdditionalQueries held before.
            this.AdditionalQueries = new Dictionary<string, string>();
            this.AdditionalQueries.Add("identifier", identifier);
        }

        public override string Path
        {
            get { return "/pvp/validate"; }
        }
    }
}
