/*
 * Shows the opponent's nickname and PvP tier on the battle preparation screen, plus an optional
 * deck power readout. Initialize hides both views and stops if Enable(false) was called or the
 * channel is null. Otherwise it shows the tier view and starts a coroutine that waits for the
 * PostInject hook, maps the opponent's points to a tier through the PvP service and fills the
 * view. The deck power view stays hidden until ShowDeckPower is called.
 */
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.PvpModule.Services;
using BridaFen.Pulse.Presentation.BattlePrep;
using System.Collections;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.BattlePrep
{
    public class BattlePrepOpponentGuildTierController : MonoBehaviour
    {
        #region Injection
        [Inject] private IPvpService _pvpService;
        [Inject] private ILocalizationService _localizationService;
        [SerializeField] private BattlePrepDeckPowerView deckPowerView;
        [SerializeField] private BattlePrepGuildTierView battlePrepGuildTierView;
        #endregion

        #region Propierties
        public bool ServicesReady
        {
            get; internal set;
        }
        #endregion

        /// <summary>
        /// Set by Enable(false) and cleared by Enable(true). Only Initialize reads it, after it has
        /// already hidden both views.
        /// </summary>
        private bool forceDisable;

        public void Enable(bool value)
        {
            forceDisable = !value;

            if (battlePrepGuildTierView != null)
            {
                battlePrepGuildTierView.Enable(value);
            }
        }

        /// <summary>
        /// Does not check forceDisable, so it shows deck power even after Enable(false). A call
        /// made before Initialize is undone, because Initialize hides deckPowerView again.
        /// </summary>
        public void ShowDeckPower(int value)
        {
            if (deckPowerView != null)
            {
                deckPowerView.Enable(true);
                deckPowerView.UpdateView(value);
            }
        }

        /// <summary>
        /// Both views must be assigned. If either one is missing, nothing is reset, shown or
        /// loaded.
        /// </summary>
        public void Initialize(IPvpChannel enemyChannel)
        {
            if (battlePrepGuildTierView == null || deckPowerView == null)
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
                if (battlePrepGuildTierView == null)
                {
                    return;
                }

                battlePrepGuildTierView.Enable(true);
                StartCoroutine(InitializeCR(enemyChannel));
            }
        }

        [PostInject]
        private void OnServicesReady()
        {
            ServicesReady = true;
        }

        /// <summary>
        /// Polls once per physics step until ServicesReady turns true, which happens in the
        /// PostInject hook.
        /// </summary>
        private IEnumerator InitializeCR(IPvpChannel enemyChannel)
        {
            while (!ServicesReady)
            {
                yield return new WaitForFixedUpdate();
            }

            // With null stats the tier comes from GetTierForPoints(0) and the nickname stays
            // empty.
            int enemyPoints = 0;
            if (enemyChannel.Stats != null)
            {
                enemyPoints = enemyChannel.Stats.Point;
            }

            // Missing stats leave the nickname empty, in line with the 0 points above.
            string nickname = string.Empty;
            if (enemyChannel.Stats != null)
            {
                // When UseLocalizedName is set, the stats nickname is treated as a localization
                // key and translated. Otherwise it is shown exactly as stored.
                nickname = enemyChannel.UseLocalizedName ? _localizationService.GetStringForKey(enemyChannel.Stats.Nickname) : enemyChannel.Stats.Nickname;
            }
            IPvpTiers enemyTier = _pvpService.GetTierForPoints(enemyPoints);
            battlePrepGuildTierView.UpdateView(nickname, enemyTier);
        }

        #region Auxiliary methods
        private void DisableViews()
        {
            battlePrepGuildTierView.Enable(false);
            deckPowerView.Enable(false);
        }
        #endregion
    }
}
