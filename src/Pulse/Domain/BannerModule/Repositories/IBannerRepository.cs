/*
 * Declares one call that returns the active banners as a list of IBanner.
 */
using System.Collections.Generic;
using System.IO.Compression;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.BannerModule.Repositories
{
    public interface IBannerRepository
    {
        List<IBanner> GetActiveBanners();
    }
}
