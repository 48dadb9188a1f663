/*
 * Filters a banner dictionary into two lists. One holds non-PinBoard banners whose start and end
 * window contains the current server time. The other holds PinBoard banners whose scene model
 * names a given pinboard id.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule.Factories;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Supernova.Client;
using BridaFen.Pulse.Domain.PinboardModule.Constants;
using BridaFen.Pulse.Domain.PinboardModule.Services;
using System;

namespace BridaFen.Pulse.Domain.BannerModule.Factories
{
    public class BannerFactory : IBannerFactory
    {
        public BannerFactory()
        {
        }
		
		public List<IBanner> CreateActiveBannersList(Dictionary<long, IBanner> allBanners)
		{
			List<IBanner> bannerList = new List<IBanner>();
			foreach (IBanner item in allBanners.Values)
			{
				DateTime bannerStartAt = ServerTime.UnixTimeStampToDateTime(item.StartAt);
				DateTime bannerEndAt = ServerTime.UnixTimeStampToDateTime(item.EndAt);
				DateTime today = ServerTime.CurrentServerTimeUTC;

				// A zero StartAt or EndAt means there is no bound on that side, and both bounds
				// are inclusive; for example, a banner whose EndAt equals the current server time
				// is still shown.
				bool dateCheck = item.StartAt == 0 || today.CompareTo(bannerStartAt) >= 0;
				bool endDateCheck = item.EndAt == 0 || today.CompareTo(bannerEndAt) <= 0;
				if (dateCheck && endDateCheck && item.Type != "PinBoard")
				{
					bannerList.Add(item);
				}
			}
			return bannerList;
		}

		public List<IBanner> CreatePinBoardBannersList(Dictionary<long, IBanner> allBanners, long activePinboard)
		{
			List<IBanner> pinBoardBanners = new List<IBanner>();

			foreach (var banner in allBanners.Values)
			{
				// continue because banner is not a pinboard
				if(banner.Type != "PinBoard")
					continue;

				// The id stays -1 when the scene model has fewer than two arguments, so such a
				// banner matches only when the caller also passes -1.
				long bannerPinboardId = -1;
				var sceneParams = Extensions.StringToArgs(banner.SceneModel);
				if (sceneParams != null && sceneParams.Length > 1)
					bannerPinboardId = Convert.ToInt64(sceneParams[1]);

				// if pinboardID matches active pinboardId, add it to the banner list
				if(bannerPinboardId == activePinboard)
					pinBoardBanners.Add(banner);
			}

			return pinBoardBanners;
		}
    }
}
