/*
 * Fills a guild view with the guild's name, power, member count and banner icon. Init must run
 * before Guild is set, because the Guild setter and the icon setter call the two services it
 * stores.
 */
using UnityEngine;
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Presentation.Views.Guild;
using BridaFen.GuildModule.Models.MasterData;

namespace BridaFen.Pulse.App.Controllers.Guild
{
	public class GuildController : MonoBehaviour
	{
		[SerializeField]
		private GuildView view;
		private IKeyValueService _keyValueService;
		private IPulseGuildService _guildService;

		public void Init(IPulseGuildService guildService, IKeyValueService keyValueService)
		{
			_guildService = guildService;
			_keyValueService = keyValueService;
		}

		public BridaFen.GuildModule.Models.Guild Guild
		{
			set
			{
				if (view == null) {
					return;
				}
				float powerDenomonator = _keyValueService.GetFloatValue(DeckConstants.KEY_FOR_DECK_POWER_DENOM);
				// Power is the total strength divided by the deck power denominator and then
				// rounded; for example, 12345 over 100 gives 123.
				int guildPower = Mathf.RoundToInt(value.TotalStrength / powerDenomonator);
				iconId = value.IconId;

				view.guildNameText.text = value.Name;
				view.guildPowerText.text = guildPower.ToString();
				view.memberCountText.text = value.MemberCount.ToString();
				view.memberLimitText.Value = value.MaxMemberCount.ToString();
			}
		}

		public long iconId
		{
			set
			{
				if (view.bannerIconProxy == null) 
				{
					return;
				}
				// The icon id is resolved through the guild service to asset bundle load info,
				// which the banner proxy then loads.
				IGuildIcon icon = _guildService.GetGuildIcon(value);
				view.bannerIconProxy.ChangeAsset(icon.AssetBundleLoadInfo);
			}
		}
	}
}
