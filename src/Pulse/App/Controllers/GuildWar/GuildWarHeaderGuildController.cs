/*
 * Shows one side of the header: a guild's name, its strength scaled down for display and its icon.
 * When the guild is null it enters a no-guild presentation state with a localized default name
 * instead. The display denominator comes from the key-value service in Start. SetGuild is the only
 * entry point and redraws every part at once.
 */
using BridaFen.GuildModule.Models.MasterData;
using BridaFen.PresentationStates.States;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
    public class GuildWarHeaderGuildController : MonoBehaviour
    {
        /// <summary>
        /// Localization key for the name shown in place of a missing guild.
        /// </summary>
        private const string NO_GUILD_DEFAULT_NAME_LOC_KEY = "guild_war_points_bar_no_guild_default_name";

        [Inject] private IPulseGuildService _guildService;
        [Inject] private ILocalizationService _localizationService;
        [Inject] private IKeyValueService _keyValueService;

        [SerializeField] private BasePresentationState noGuildState;
        [SerializeField] private SpriteProxy guildIconSpriteProxy;
        [SerializeField] private Text guildNameText;
        [SerializeField] private Text guildPowerText;

        private IGuildWarGuild guild;
        /// <summary>
        /// Divides TotalStrength for display. It stays 0 until Start reads it, and after Start it
        /// is never left non-positive.
        /// </summary>
        private float deckPowerDenominator;

        private void Start()
        {
            deckPowerDenominator = _keyValueService.GetFloatValue(DeckConstants.KEY_FOR_DECK_POWER_DENOM);
            // A missing or non-positive setting falls back to 1, which shows raw strength and
            // avoids dividing by 0.
            if (deckPowerDenominator <= 0)
            {
                deckPowerDenominator = 1;
            }
        }

        /// <summary>
        /// The no-guild state is left or entered before the texts are redrawn, so state and texts
        /// follow the same guild value.
        /// </summary>
        public void SetGuild(IGuildWarGuild guild)
        {
            this.guild = guild;
            if (this.guild != null)
            {
                noGuildState.ExitState(null);
            }
            else
            {
                noGuildState.EnterState(null);
            }

            UpdateUI();
        }

        private void UpdateUI()
        {
            UpdateGuildName();
            UpdateGuildPower();
            UpdateGuildIcon();
        }

        private void UpdateGuildName()
        {
            if (guildNameText != null)
            {
                if (guild != null)
                {
                    guildNameText.text = guild.Name;
                }
                else
                {
                    guildNameText.text = _localizationService.GetStringForKey(NO_GUILD_DEFAULT_NAME_LOC_KEY);
                }
            }
        }

        private void UpdateGuildPower()
        {
            // With no guild, the power text keeps its previous value.
            if (guildPowerText != null && guild != null)
            {
                // E.g. strength 12500 with denominator 100 shows 125. SetGuild before Start reads
                // the denominator here, as the field is not yet read.
                if (deckPowerDenominator <= 0)
                {
                    Start();
                }
                int displayPower = Mathf.RoundToInt(guild.TotalStrength / deckPowerDenominator);
                guildPowerText.text = displayPower.ToString();
            }
        }

        private void UpdateGuildIcon()
        {
            IGuildIcon iconMD = null;
            if (guild != null)
            {
                iconMD = _guildService.GetGuildIcon(guild.IconId);
            }

            // The icon is only swapped when metadata exists for the guild's IconId; otherwise the
            // previous sprite stays.
            if (guildIconSpriteProxy != null && iconMD != null)
            {
                guildIconSpriteProxy.ChangeAsset(iconMD.AssetBundleLoadInfo);
            }
        }


    }
}
