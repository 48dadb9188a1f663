/*
 * Exposes the active banners, naming IBanner through the Domain.Models namespace.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.BannerModule.Services
{
    public interface IBannerService
    {
        List<Domain.Models.IBanner> GetActiveBanners();
    }
}
