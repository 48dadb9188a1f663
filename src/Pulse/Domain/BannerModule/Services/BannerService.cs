/*
 * Forwards requests for the banners to display to the injected repository, which must be non-null
 * at construction; the service adds no filtering or state of its own.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.BannerModule.Repositories;

namespace BridaFen.Pulse.Domain.BannerModule.Services
{
    public class BannerService : IBannerService
    {
        private IBannerRepository _bannerRepository;

        public BannerService(IBannerRepository bannerRepository)
        {
            if (bannerRepository == null)
            {
                throw new ArgumentNullException("bannerRepository == null");
            }

            _bannerRepository = bannerRepository;
        }
		
		public List<IBanner> GetActiveBanners()
		{
			return _bannerRepository.GetActiveBanners();
		}
    }
}
