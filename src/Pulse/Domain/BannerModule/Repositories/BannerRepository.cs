/*
 * Builds the list of banners to show. It reads all banners from master data and finds the active
 * tutorial pinboard through the pinboard service. It then asks the factory for the PinBoard
 * banners that match and for the ordinary banners active by date. The result puts the pinboard
 * banners first, then the others.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.BannerModule.Constants;
using BridaFen.Pulse.Domain.PinboardModule.Constants;
using BridaFen.Pulse.Domain.PinboardModule.Enums;
using BridaFen.Pulse.Domain.PinboardModule.Services;
using BridaFen.Pulse.Domain.BannerModule.Factories;

namespace BridaFen.Pulse.Domain.BannerModule.Repositories
{
    public class BannerRepository : IBannerRepository
    {
        private IDataModelService _dataModelService;
        private IBannerFactory _bannerFactory;
        private IPinBoardService _pinBoardService;

        public BannerRepository(IDataModelService dataModelService, IBannerFactory bannerFactory, IPinBoardService pinBoardService)
        {
            // All three dependencies must be non-null; a missing one fails at construction.
            if (dataModelService == null)
            {
                throw new ArgumentNullException("dataModelService is null");
            }
            if (bannerFactory == null)
            {
                throw new ArgumentNullException("bannerFactory is null");
            }
            if (pinBoardService == null)
            {
                throw new ArgumentNullException("pinBoardService is null");
            }
            _dataModelService = dataModelService;
            _bannerFactory = bannerFactory;
            _pinBoardService = pinBoardService;
        }
		
		public List<IBanner> GetActiveBanners()
		{		
			// The same dictionary feeds both factory calls, and the factory keeps PinBoard banners
			// out of the dated list, so no banner appears twice.
			var allBanners = _dataModelService.GetDictionaryMasterDataModel<IBanner>();
			List<IBanner> bannerList = new List<IBanner>();
			
			// The id stays -1 when no tutorial pinboard is active, so in that case only PinBoard
			// banners without a parsable id, which the factory also gives -1, are returned.
			long activePinboard = -1;
			
			var tutorial = _pinBoardService.GetActivePinBoard(PinBoardType.TUTORIAL);
            if (tutorial != null)
            {
				activePinboard = tutorial.Id;
            }
			
			// list of pinboard banners that match the active pinboard
			List<IBanner> pinBoardBanners = _bannerFactory.CreatePinBoardBannersList(allBanners, activePinboard);
			
			//list of nonpinboard banners based on render date
			List<IBanner> activeBanners = _bannerFactory.CreateActiveBannersList(allBanners);
			
			bannerList.AddRange(pinBoardBanners);
			bannerList.AddRange(activeBanners);
			
			return bannerList;
		}
    }
}
