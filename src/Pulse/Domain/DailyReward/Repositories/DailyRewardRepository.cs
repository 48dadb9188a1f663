/*
 * Reads daily bonus master data and the current gamer's bonus state: campaign and reward lookups
 * go through the data model service, and per-gamer bonus state comes from the gamer service.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Supernova.Client;
using System.Collections.Generic;
namespace BridaFen.Pulse.Domain.DailyReward.Repositories
{
	public class DailyRewardRepository : IDailyRewardRepository
	{
		private IDataModelService _dataModelService;
		private IGamerService _gamerService;

		public DailyRewardRepository(IDataModelService dataModelService, IGamerService gamerService)
		{
			_dataModelService = dataModelService;
			_gamerService = gamerService;
		}

		public IDailyBonusCampaign GetCurrentDailyBonusCampaign()
		{
			// A campaign is current over the half-open span StartAt <= now < EndAt, so one ending
			// at 1000 is no longer current when the server time is 1000.
			var now = ServerTime.CurrentServerUnixTime;
			return _dataModelService.GetMasterDataModelEntryWithPredicate<IDailyBonusCampaign>(x => x.StartAt <= now && x.EndAt > now);
		}

		public List<IDailyBonusCampaign> GetAllDailyBonusCampaigns()
		{
			return _dataModelService.GetListMasterDataModel<IDailyBonusCampaign>();
		}

		public List<IDailyBonusReward> GetCampaignDailyBonusRewards(long campaignID)
		{
			// Returns only the rewards whose CampaignId matches the given campaign.
			return _dataModelService.GetListMasterDataModelWithPredicate<IDailyBonusReward>(x => x.CampaignId == campaignID);
		}

		public List<IDailyBonusReward> GetAllDailyBonusRewards()
		{
			return _dataModelService.GetListMasterDataModel<IDailyBonusReward>();
		}

		public Dictionary<int, IDailyBonus> GetGamerSubDailyBonus()
		{
			return _gamerService.GetCurrentGamerSub().DailyBonus;
		}
	}
}
