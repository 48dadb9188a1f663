/*
 * Shows a guild's introduction and announcement in two text cells, either read-only or editable.
 * InitializeEditDescription stores the guild and hands ChangeIntroduction and ChangeAnnouncement
 * to the cells as edit callbacks, so edits are written into that guild object.
 * InitializeInfoDescription clears the stored guild, so those callbacks then change nothing.
 */
using UnityEngine;
using UnityEngine.UI;

using Zenject;

using BridaFen.GuildModule.Constants;
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.Domain.LocalizationModule.Services;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildDescriptionController : MonoBehaviour
    {
        [Inject]
        private ILocalizationService _localizationService;

        [SerializeField] private ScrollRect scrollRect;
        [SerializeField] private GuildTextCellController guildIntroduction;
        [SerializeField] private GuildTextCellController guildAnnouncement;

        private IGuild guild;

        public void LoadInitialState()
        {
            // A vertical normalized position of 0 is the bottom of the scroll content.
            scrollRect.verticalNormalizedPosition = 0;
        }

        public void InitializeInfoDescription(IGuild guild)
        {
            // The parameter is only read for display and is not stored, so any later edit callback
            // finds null and does nothing.
            this.guild = null;
            guildIntroduction.InitializeInfoText(_localizationService.GetStringForKey("loc_guild_introduction"), guild.Introduction);
            guildAnnouncement.InitializeInfoText(_localizationService.GetStringForKey("loc_guild_announcement"), guild.Announcement);
        }

        public void InitializeEditDescription(IGuild guild, Transform transformToShift, Transform originalPosition)
        {
            // Kept so the edit callbacks write into this same guild object; each field gets its
            // own text limits from GuildConstants.
            this.guild = guild;

            //introduction
            guildIntroduction.InitializeEditText(_localizationService.GetStringForKey("loc_guild_introduction"),
                                             guild.Introduction,
                                             _localizationService.GetStringForKey("loc_guild_introduction_placeholder"),
                                             GuildConstants.INTRO_TEXT_LIMITS,
                                             ChangeIntroduction,
                                             transformToShift,
                                             originalPosition);

            //announcement
            guildAnnouncement.InitializeEditText(_localizationService.GetStringForKey("loc_guild_announcement"),
                                             guild.Announcement,
                                             _localizationService.GetStringForKey("loc_guild_announcement_placeholder"),
                                             GuildConstants.ANNOUNCEMENT_TEXT_LIMITS,
                                             ChangeAnnouncement,
                                             transformToShift,
                                             originalPosition);
        }

        /// <summary>
        /// Writes the edited text into the stored guild only while one is set by edit mode; this
        /// method sends nothing anywhere.
        /// </summary>
        public void ChangeIntroduction(string introduction)
        {
            if(guild != null)
            {
                guild.Introduction = introduction;
            }
        }

        public void ChangeAnnouncement(string announcement)
        {
            if(guild != null)
            {
                guild.Announcement = announcement;
            }
        }
    }
}
