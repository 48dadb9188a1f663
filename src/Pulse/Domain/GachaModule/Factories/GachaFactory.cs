/*
 * Turns a gacha response into one flat reward list: main results first, then extra results, each
 * in response order. Either array may be null and is then skipped.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.RewardsModule;
using System;
using BridaFen.Pulse.Domain.GachaModule.Aggregates;

namespace BridaFen.Pulse.Domain.GachaModule.Factories
{
    public class GachaFactory : IGachaFactory
    {

        public GachaFactory()
        {
        }

        public List<IRewardResult> GetResultsFromResponse(GachaResponse response)
        {
            if (response == null)
            {
                // A null response throws. If both arrays are null, the result is an empty list
                // rather than null.
                throw new ArgumentNullException("GachaResponse is NULL");
            }
            var results = new List<IRewardResult>();
            if(response.GachaResults != null)
            {
                results.AddRange (response.GachaResults);
            }
            if(response.GachaExtraResults != null)
            {
                results.AddRange (response.GachaExtraResults);
            }
            return results;
        }
    }
}
