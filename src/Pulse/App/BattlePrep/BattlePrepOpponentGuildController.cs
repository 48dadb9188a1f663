/*
 * Shows the opponent's guild name and icon on the battle preparation screen. Initialize first
 * hides the view. If Enable(false) was not called earlier, the channel is not null and the
 * opponent passes the bot filter, it shows the view and starts a coroutine. The coroutine polls
 * every fixed update until the PostInject hook marks services ready, then looks the icon up
 * through the guild service and either fills the view or hides it again.
 */
using BridaFen.GuildModule.Models.MasterData;
using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Presentation.BattlePrep;
using System.Collections;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.BattlePrep
{
    public class BattlePrepOpponentGuildController : MonoBehaviour
    {
        #region Injection
        [Inject] private IPulseGuildService _guildService;
        [Inject] private ILocalizationService _localizationService;
        [SerializeField] private BattlePrepGuildView battlePrepGuildView;
        #endregion

        #region Propierties
        public bool ServicesReady
        {
            get; internal set;
        }
        #endregion

        /// <summary>
        /// Set by Enable(false) and cleared by Enable(true). Only Initialize reads it, so it must
        /// be set before Initialize runs to keep the view hidden.
        /// </summary>
        private bool forceDisable;


        /// <summary>
        /// Besides recording the flag it toggles the view at once, so a call after Initialize hides
        /// or shows the current content without reloading it.
        /// </summary>
        public void Enable(bool value)
        {
            forceDisable = !value;

            if (battlePrepGuildView != null)
            {
                battlePrepGuildView.Enable(value);
            }
        }

        public void Initialize(IPvpChannel enemyChannel)
        {
            if (battlePrepGuildView == null)
            {
                return;
            }

            // Reset component to initial visual state
            DisableViews();

            if (forceDisable)
            {
                return;
            }

            if (enemyChannel != null)
            {
                if (battlePrepGuildView == null)
                {
                    return;
                }

                // If you are using a Bot, there are some ids that are hardcoded as guild ids are set with 1, also the id 1 used to search in database will be 1 so it will result in null
                bool isBot = enemyChannel.IsBot;
                long guildId = enemyChannel.GamerId;

                // Human opponents always pass. A bot passes only when its GamerId exceeds 1E+15,
                // so a bot with id 1 keeps the view hidden and no guild lookup runs.
                if (!isBot || guildId > 1E+15)
                {
                    battlePrepGuildView.Enable(true);
                    StartCoroutine(InitializeCR(enemyChannel));
                }
            }
        }

        /// <summary>
        /// Zenject calls this after every [Inject] field is filled, so from here on the coroutine
        /// can use _guildService.
        /// </summary>
        [PostInject]
        private void OnServicesReady()
        {
            ServicesReady = true;
        }

        /// <summary>
        /// Waits one physics step at a time rather than one frame, so the lookup can happen on a
        /// later frame than Initialize.
        /// </summary>
        private IEnumerator InitializeCR(IPvpChannel enemyChannel)
        {
            while (!ServicesReady)
            {
                yield return new WaitForFixedUpdate();
            }

            long guildIconId = enemyChannel.Stats.GuildIconId;
            string guildName = enemyChannel.Stats.GuildName;

            IGuildIcon guildIcon = _guildService.GetGuildIcon(guildIconId);
            AssetBundleLoadInfo guildIconInfo = null;

            // Either a null icon or a null or empty name hides the whole view, so the opponent is
            // never shown with half of the entry.
            if (guildIcon == null || string.IsNullOrEmpty(guildName))
            {
                battlePrepGuildView.Enable(false);
                yield break;
            }
            else
            {
                guildIconInfo = guildIcon.AssetBundleLoadInfo;
            }

            battlePrepGuildView.UpdateView(guildName, guildIconInfo);
        }

        #region Auxiliary methods
        private void DisableViews()
        {
            battlePrepGuildView.Enable(false);
        }
        #endregion
    }
}
