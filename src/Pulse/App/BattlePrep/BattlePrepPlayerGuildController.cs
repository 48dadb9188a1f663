/*
 * Shows the local player's own guild name and icon. All of the work happens once, in the Zenject
 * PostInject hook. The view is hidden, and if the current gamer belongs to a guild, the icon is
 * looked up through the guild service and the view is filled and shown.
 */
using BridaFen.GuildModule.Models;
using BridaFen.GuildModule.Models.MasterData;
using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.BattlePrep;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.BattlePrep
{
    public class BattlePrepPlayerGuildController : MonoBehaviour
    {
        #region Injections
        [Inject] private IPulseGuildService _guildService;
        [Inject] private IGamerService _gamerService;
        [SerializeField] private BattlePrepGuildView battlePrepGuildView;
        #endregion

        private bool forceDisable;


        public void Enable(bool value)
        {
            forceDisable = !value;

            if (battlePrepGuildView != null)
            {
                battlePrepGuildView.Enable(value);
            }
        }

        /// <summary>
        /// Runs during injection, so forceDisable only has an effect here if Enable(false) was
        /// called before injection. Later calls to Enable only toggle the view.
        /// </summary>
        [PostInject]
        private void Initialize()
        {
            battlePrepGuildView.Enable(false);

            if (forceDisable)
            {
                return;
            }

            IGamer gamer = _gamerService.GetCurrentGamer();
            if (gamer != null)
            {
                IGuild guild = gamer.Guild;
                if (guild != null)
                {
                    string guildName = guild.Name;
                    IGuildIcon guildIcon = _guildService.GetGuildIcon(guild.IconId);
                    AssetBundleLoadInfo guildIconInfo = null;
                    // A missing icon still shows the view, with the guild name and null icon info.
                    // Only a missing gamer or guild keeps the view hidden.
                    if (guildIcon != null)
                    {
                        guildIconInfo = guildIcon.AssetBundleLoadInfo;
                    }
                    battlePrepGuildView.UpdateView(guildName, guildIconInfo);
                    battlePrepGuildView.Enable(true);
                }
            }
        }
    }
}
