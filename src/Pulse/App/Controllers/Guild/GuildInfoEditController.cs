/*
 * Sets up the guild edit screen for either creating or editing an IEditableGuild. It picks the
 * matching header mode, puts the description into edit mode with the transforms it shifts, and
 * preselects the guild's current icon in the icon picker. Accepting a new icon in the picker
 * writes its id into the guild and updates the header icon.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.GuildModule;
using BridaFen.Pulse.App.Controllers.Common.PopupButtons;
using BridaFen.GuildModule.Models.MasterData;

namespace BridaFen.Pulse.App.Controllers.Guild
{
	public class GuildInfoEditController : MonoBehaviour
	{
        [Inject]
        IPulseGuildService _guildService;
        
        [SerializeField] GuildDescriptionController guildDescriptionController;
        [SerializeField] GuildHeaderController guildHeaderController;
        [SerializeField] GridSelectionPopupButton gridSelectionPopupButton;

        [SerializeField] Transform transformToShift;
        [SerializeField] Transform originalPosition;

        List<IGuildIcon> allGuildIcons;

        IEditableGuild guild;

        public void Initialize(bool isCreatingGuild, IEditableGuild guild, string leaderName)
        {
            this.guild = guild;

            if (isCreatingGuild)
            {
                guildHeaderController.InitializeCreateGuildHeader(this.guild, leaderName);
            }
            else
            {
                guildHeaderController.InitializeEditGuildHeader(this.guild, leaderName);
            }

            guildDescriptionController.InitializeEditDescription(this.guild, transformToShift, originalPosition);
            allGuildIcons = _guildService.AllGuildIcons;
            // Index of the current IconId in the icon list, or -1 when no icon matches; e.g. icon
            // ids 3, 7, 9 with IconId 7 give 1.
            gridSelectionPopupButton.selectedIdx = GetGuildIconIndex();
        }

        void Awake()
        {
            // Subscribed once per component lifetime; the handler reads guild and allGuildIcons,
            // so it expects Initialize to have run before the first accept.
            gridSelectionPopupButton.onAcceptCallback += OnIconSelected;
        }

        void OnIconSelected(int guildIconIndex)
        {
            IGuildIcon icon = GetGuildIconFromIndex(guildIconIndex);
            guild.IconId = (int)icon.Id;
            guildHeaderController.SetGuildIcon(icon);
            gridSelectionPopupButton.selectedIdx = guildIconIndex;
        }

        int GetGuildIconIndex()
        {
            for (int i = 0; i < allGuildIcons.Count; i++)
            {
                if (allGuildIcons[i].Id == guild.IconId)
                {
                    return i;
                }
            }

            return -1;
        }

        IGuildIcon GetGuildIconFromIndex(int iconIndex)
        {
            return allGuildIcons[iconIndex];
        }
	}
}
