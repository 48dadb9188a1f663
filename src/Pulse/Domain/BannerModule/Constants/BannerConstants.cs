/*
 * Defines the enum that marks a banner's reward or boost as none, PvE or PvP.
 */
using BridaFen.Supernova.Client;

namespace BridaFen.Pulse.Domain.BannerModule.Constants
{
    public class BannerConstants
    {
        public enum BannerRewardAndBoostType {
            NONE = 0,
            PvE = 1,
            PvP = 2
        }
    }
}
