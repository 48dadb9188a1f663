/*
 * Runs the guild scene's tabbed menu and picks which submenu is shown from whether the gamer is in
 * a guild. Loading first refreshes the gamer's guild through the guild service behind a spinner.
 * It then resets every sub-scene controller to its initial state and moves the tab menu to the
 * no-guild or in-guild default tab. Tab change events and the refresh or reset requests raised by
 * sub-scene controllers all lead back to ConfigureTabsAndControllers. That method forces the
 * no-guild default tab when out of a guild, refreshes the current tab's controller and toggles the
 * buttons blocked for guildless players. Handlers are attached in Initialize and detached in
 * Deinitialize.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.GuildModule;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Guild;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class GuildSceneController : BaseNavigationSceneController
    {
        [Inject]
        IPulseGuildService _guildService;
        [Inject]
        ILoadingService _loadingService;

        [SerializeField]
        RadioMenu tabController;
        [SerializeField]
        GuildTabEntryMapController tabEntryMap;

        [SerializeField]
        RadioSubmenu noGuildDefaultSubMenu;
        [SerializeField]
        RadioSubmenu inGuildDefaultSubMenu;

        [SerializeField]
        ButtonOnOffState[] noGuildBlockedButtons;

        /// <summary>
        /// Filled in Awake from the tab entry map, so Initialize, Deinitialize and CleanResources
        /// rely on Awake having run first.
        /// </summary>
        GuildSubSceneController[] allSubSceneControllers;
        /// <summary>
        /// Set by TabChangedEventHandler and cleared in Deinitialize; Load waits for it to become
        /// non-null.
        /// </summary>
        RadioSubmenu currentTab;

        LoadingType loadingType = LoadingType.SpinnerOverlay;

        protected virtual void StartLoading()
        {
            _loadingService.StartLoading(loadingType);
        }

        protected virtual void StopLoading()
        {
            _loadingService.LockLoading(false);
            _loadingService.StopLoading(loadingType);
        }

        protected override void Awake()
        {
            base.Awake();
            allSubSceneControllers = tabEntryMap.GetValues();
        }

        void LoadGuildScene()
        {
            StartCoroutine(LoadGuildSceneRoutine());
        }

        IEnumerator LoadGuildSceneRoutine()
        {
            yield return StartCoroutine(RefreshGamerGuild());
            LoadInitialState();
        }

        void TabChangedEventHandler(RadioSubmenu tab)
        {
            // Reselecting the current tab does nothing, so a refresh happens only on an actual
            // change.
            if (tab != currentTab)
            {
                currentTab = tab;
                RefreshScene();
            }
        }

        void RefreshScene()
        {
            ConfigureTabsAndControllers(_guildService.GamerGuild.IsInGuild);
        }

        void ConfigureTabsAndControllers(bool isInGuild)
        {
            // Outside a guild, any tab other than the no-guild default is replaced by that default
            // and the rest is skipped. In a guild, the current tab is kept and refreshed.
            if (!isInGuild && tabController.CurrentSubmenu != noGuildDefaultSubMenu)
            {
                GoToDefaultTab(isInGuild);
                return;
            }

            // Refresh the tab controller 
            tabEntryMap.Get(tabController.CurrentSubmenu).Refresh();

            // Config Buttons
            SetNoGuildBlockedButtons(isInGuild);
        }

        void GoToDefaultTab(bool isInGuild)
        {
            // Refresh the tab controller (Force the entry in the default screen)
            tabController.GotoSubMenuAndRefreshButtons(!isInGuild ? noGuildDefaultSubMenu : inGuildDefaultSubMenu);  
        }

        void SetNoGuildBlockedButtons(bool inGuild)
        {
            for (int i = 0; i < noGuildBlockedButtons.Length; i++)
            {
                // Example: in a guild, each blocked button's On is set to false; outside one, to
                // true.
                noGuildBlockedButtons[i].On = !inGuild;
            }
        }

        void LoadInitialState()
        {
            for (int i = 0; i < allSubSceneControllers.Length; i++)
            {
                allSubSceneControllers[i].LoadInitialState();
            }

            GoToDefaultTab(_guildService.GamerGuild.IsInGuild);
        }

        IEnumerator RefreshGamerGuild()
        {
            StartLoading();
            // Set by both callbacks, so the coroutine ends whether the refresh succeeds or fails;
            // an error is not reported here.
            bool ready = false;
            _guildService.Refresh<GuildResponseBase>(
                (GuildResponseBase resp) =>
                {
                    ready = true;
                },
                (IErrors error) =>
                {
                    ready = true;
                }
            );

            while (!ready)
                yield return null;

            StopLoading();
        }

        #region Initial overrides

        public override void Initialize()
        {
            base.Initialize();

            tabController.OnMenuChangedEvent += TabChangedEventHandler;

            for (int i = 0; i < allSubSceneControllers.Length; i++)
            {
                allSubSceneControllers[i].OnRefresh += RefreshScene;
                allSubSceneControllers[i].OnGoToInitialState += LoadGuildScene;
            }
        }

        public override void Deinitialize()
        {
            base.Deinitialize();

            currentTab = null;

            tabController.OnMenuChangedEvent -= TabChangedEventHandler;

            for (int i = 0; i < allSubSceneControllers.Length; i++)
            {
                allSubSceneControllers[i].OnRefresh -= RefreshScene;
                allSubSceneControllers[i].OnGoToInitialState -= LoadGuildScene;
            }

        }

        public override void CleanResources()
        {
            base.CleanResources();

            for (int i = 0; i < allSubSceneControllers.Length; i++)
            {
                allSubSceneControllers[i].CleanResources();
            }

        }

        public override IEnumerator Load()
        {
            yield return StartCoroutine(base.Load());

            // A cached scene keeps its state, so the guild refresh and reset to initial state are
            // skipped.
            if (CachingThisScene)
                yield break;

            yield return StartCoroutine(LoadGuildSceneRoutine());

            // Waits until a tab change event has set currentTab.
            while (currentTab == null)
                yield return null;

            yield return null;
            // After one more frame, waits until the loading service counts at most one active
            // loading.
            while (_loadingService.LoadingCount > 1)
                yield return null;

        }

        #endregion
    }
}
