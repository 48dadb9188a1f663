/*
 * Fills one guild member display from an IGuildMember: name, deck power, rank, last login, event
 * points, battle energy, an optional character card and an optional PvP tier icon. Initialize
 * reads the deck power divisor from the key-value service before ConfigureCell, which divides by
 * it. Each serialized widget is null-checked, so the component works in layouts that leave some
 * out. The card is instantiated once per view and reused on later Initialize calls.
 */
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Localizaton;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.PvpModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.Pvp;

using UnityEngine;

using Zenject;

namespace BridaFen.Pulse.Presentation.Views.Guild
{
	using UI = UnityEngine.UI;
	public class GuildMemberView : MonoBehaviour
	{
		[Inject] private ICharacterService _characterService;
		[Inject] private IPvpService _pvpService;
		[Inject] private IKeyValueService _keyValueService;

		[SerializeField] private UI.Text memberName;
		[SerializeField] private UI.Text deckPowerText;
		[SerializeField] private ExtendedTextController lastLoginLabel;
		[SerializeField] private GuildMemberRankView memberRankView;
		[SerializeField] private PvpTierView pvpTierView;
		[SerializeField] private Transform cardContainer;
		[SerializeField] private Transform cardPrefab;
		[SerializeField] private LocalizationController eventPointsText;
		[SerializeField] private EnergyPriceController energyPriceController;

		private AbstractCardController cardController;
		private IGuildMember guildMember;

		private float deckPowerFactor;

		public void Initialize(IGuildMember guildMember)
		{
			this.guildMember = guildMember;

			deckPowerFactor = _keyValueService.GetFloatValue(DeckConstants.KEY_FOR_DECK_POWER_DENOM);
			
			ConfigureCell();
		}

		private void ConfigureCell()
		{
			SetupCard();
			SetupTierIcon();

			if (memberName != null)
			{
				memberName.text = guildMember.Name;
			}

			if (deckPowerText != null)
			{
				// Raw strength is divided by the configured divisor and rounded; for example,
				// 12500 with a divisor of 100 shows 125. Mathf.RoundToInt sends exact halves to
				// the even integer.
				var deckPowerFloat = guildMember.MaxStrength / deckPowerFactor;
				int deckPower = Mathf.RoundToInt(deckPowerFloat);
				deckPowerText.text = string.Empty + deckPower;
			}

			if (memberRankView != null)
			{
				memberRankView.Initialize(guildMember.Rank);
			}

			SetLastLoginValue();
			SetupEventPoints();
			SetupEnergy();
		}

		private void SetupCard()
		{
			if (cardContainer != null)
			{
				// Created on first use only. Later calls just show, hide or update the existing
				// card.
				if (cardController == null)
				{
					InitializeCard();
				}

				bool showCard = guildMember.ShowCard;

				cardController.gameObject.SetActive(showCard);

				if (showCard)
				{
					cardController.UpdateCharacter(_characterService.GetCharacterById(guildMember.CardId), false, false);
				}
			}
		}

		private void SetLastLoginValue()
		{
			if (lastLoginLabel != null)
			{
				var lastLogin = guildMember.LastLogin;

				// Days are checked before hours, so any whole day uses the days suffix. With zero
				// days and zero hours, the value is empty and the hours_less suffix carries the
				// text.
				if (lastLogin.Days > 0)
				{
					lastLoginLabel.SuffixLocalizationKey = "loc_guild_member_last_login_sufix_days";
					lastLoginLabel.Value = lastLogin.Days.ToString();
				}
				else if (lastLogin.Hours > 0)
				{
					lastLoginLabel.SuffixLocalizationKey = "loc_guild_member_last_login_sufix_hours";
					lastLoginLabel.Value = lastLogin.Hours.ToString();
				}
				else
				{
					lastLoginLabel.SuffixLocalizationKey = "loc_guild_member_last_login_sufix_hours_less";
					lastLoginLabel.Value = string.Empty;
				}
			}
		}

		private void SetupTierIcon()
		{
			if (pvpTierView == null)
			{
				return;
			}

			var showTierIcon = guildMember.ShowTierIcon;

			pvpTierView.gameObject.SetActive(showTierIcon);

			if (showTierIcon)
			{
				pvpTierView.SetTier(_pvpService.GetTierById(guildMember.PvpTier));
			}
		}

		private void SetupEventPoints()
		{
			if (eventPointsText == null)
			{
				return;
			}

			eventPointsText.LocalizeText("guild_war_member_event_points", guildMember.Points);
		}

		private void SetupEnergy()
		{
			if (energyPriceController == null)
			{
				return;
			}

			energyPriceController.ConfigureFaction(Const.EnergyType.Battle, guildMember.Energy, guildMember.MaxEnergy);
		}

		private void InitializeCard()
		{
			// Local scale and position are reset after parenting so the card sits at the
			// container's origin at unit scale.
			var card = Instantiate(cardPrefab);
			card.SetParent(cardContainer);
			card.localScale = Vector3.one;
			card.localPosition = Vector3.zero;

			// The prefab is expected to carry a BaseCardController, which is stored through its
			// abstract base type.
			cardController = card.GetComponent<BaseCardController>();
		}
	}
}
