/*
 * Declares a factory that turns a gacha server response into a list of reward results, the same
 * result type that the gacha repository and service return.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.RewardsModule;

namespace BridaFen.Pulse.Domain.GachaModule.Factories {
    /// <summary>
    /// Factory for handling Gacha 
    /// </summary>
    public interface IGachaFactory {
        List<IRewardResult> GetResultsFromResponse(GachaResponse response);
    }
}
