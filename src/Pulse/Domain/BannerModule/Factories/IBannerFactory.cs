/*
 * Builds banner lists from a dictionary of all banners keyed by long id, either the active ones or
 * those for a given activePinboard.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.BannerModule.Factories
{
    public interface IBannerFactory
    {
        List<IBanner> CreateActiveBannersList(Dictionary<long, IBanner> allBanners);
        List<IBanner> CreatePinBoardBannersList(Dictionary<long, IBanner> allBanners,  long activePinboard);
       
    }
}
