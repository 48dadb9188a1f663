/*
 * Fills the guild header view from an IGuild in one of three modes: read-only info, edit, or
 * create. Each public initializer decides whether the title and privacy are editable and whether
 * edits flow back into the guild. All three then share one Initialize path, which looks up the
 * icon, scales total strength into a displayed power value and sets the privacy state. The view's
 * name callback and SetPrivacy write into the stored guild only when one was kept, so info mode
 * never changes the model.
 */
using UnityEngine;
using BridaFen.GuildModule.Models;
using BridaFen.GuildModule.Models.MasterData;
using BridaFen.Pulse.Presentation.Views.Guild;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.GuildModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildHeaderController : MonoBehaviour
    {
        [Inject]
        IPulseGuildService _guildService;

        [Inject]
        IKeyValueService _keyValueService;

        [SerializeField] GuildHeaderView guildHeaderView;
        [SerializeField] OnOffState titleOnOffStateController;
        [SerializeField] OnOffState privacyIconOnOffStateController;
        [SerializeField] OnOffState privacyOnOffStateController;
        [SerializeField] ButtonOnOffState privacyOnOffButtonController;
        
        /// <summary>
        /// Target for name and privacy edits; it is null in info mode, so ChangeName and SetPrivacy
        /// then only update visuals.
        /// </summary>
        IGuild guild;

        float deckPowerFactor;

        public void InitializeInfoGuildHeader(IGuild guild, string leaderName)
        {
            this.guild = null;
            Initialize(guild, leaderName, false, false);
        }

        public void InitializeEditGuildHeader(IGuild guild, string leaderName)
        {
            this.guild = guild;
            Initialize(guild, leaderName, false, true);
        }
        
        public void InitializeCreateGuildHeader(IGuild guild, string leaderName)
        {
            this.guild = guild;
            Initialize(guild, leaderName, true, true);
        }

        public void SetGuildIcon(IGuildIcon icon)
        {
            guildHeaderView.SetGuildIcon(icon.AssetBundleLoadInfo);
        }

        public void CleanResources()
        {
            guildHeaderView.CleanResources();
        }
        
        private void Initialize(IGuild guild, string leaderName, bool canEditTitle, bool canEditPrivacy)
        {
            IGuildIcon icon = _guildService.GetGuildIcon(guild.IconId);    
            // Divisor for displayed power, read from key-value config on each Initialize; a
            // missing or non-positive value falls back to 1 so the division stays defined, e.g.
            // TotalStrength 12460 with factor 100 shows 125, and with factor 0 shows 12460.
            deckPowerFactor = _keyValueService.GetFloatValue(DeckConstants.KEY_FOR_DECK_POWER_DENOM);

            if (deckPowerFactor <= 0) 
            {
                deckPowerFactor = 1;
            }
                                        
            // On-state marks the read-only variant: info and edit headers show the fixed title,
            // and only the create header lets the title be typed.
            titleOnOffStateController.On = !canEditTitle;
            privacyOnOffStateController.On = !canEditPrivacy;
            
            int power = Mathf.RoundToInt(guild.TotalStrength / deckPowerFactor);
            
            guildHeaderView.SetView(canEditTitle, leaderName, guild.MemberCount, guild.MaxMemberCount, power,
                icon.AssetBundleLoadInfo, guild.Name, GuildConstants.GUILD_NAME_TEXT_LIMITS, ChangeName);

            SetPrivacy(guild.Locked);
        }
        
        private void SetPrivacy(bool isPrivate)
        {
            privacyIconOnOffStateController.On = isPrivate;
            privacyOnOffButtonController.On = isPrivate;

            if (guild != null)
            {
                guild.Locked = isPrivate;
            }
        }
        
        private void ChangeName(string name)
        {
            if (guild != null)
            {
                guild.Name = name;
            }
        }
    }
}
