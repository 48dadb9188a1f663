/*
 * Builds the guild list shown in a scroller: the current gamer's own pending join request, if any,
 * followed by either recommended guilds or search results. Refresh clears the shared dataList,
 * shows it empty through the delegate, then runs up to two service calls one after another, each
 * call's coroutine waiting on the waitingOnRequest flag that its response or error handler clears.
 * Once both are done, RefreshDelegate repaints the scroller from the filled list. Guild status
 * changes raised by cells or by server error actions are passed outward through
 * OnGuildStatusChanged to the callback given to the latest Refresh.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.Guild;
using BridaFen.Pulse.App.Controllers.ErrorController;
using UnityEngine;
using Zenject;
using GuildModels = BridaFen.GuildModule.Models;
using GuildResponses = BridaFen.GuildModule;
using GuildErrors = BridaFen.GuildModule.Constants.GuildErrors;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildSearchListController : MonoBehaviour
    {

        [SerializeField]
        private EnhancedUI.EnhancedScroller.EnhancedScroller scroller = null;
        [SerializeField]
        private GuildSearchCellPrefabDictionary prefabDictionary = null;
        [SerializeField]
        private GuildSearchListDelegate scrollDelegate = null;

        [Inject]
        private ILocalizationService _localizationService;
        [Inject]
        private IPulseGuildService _guildService;
        [Inject]
        private IErrorController _errorController;

        public delegate void GuildStatusChangedDelegate();
        public event GuildStatusChangedDelegate OnGuildStatusChanged = () => { };

        public enum CellType
        {
            DIVIDER = 0,
            GUILD_ENTRY,
        }

        public class CellData
        {
            public CellData(CellType type)
            {
                this.type = type;
            }

            public CellType type { get; set; }
        }

        public class DividerCellData : CellData
        {

            public DividerCellData(string title) : base(CellType.DIVIDER)
            {
                this.title = title;
            }

            public string title { get; set; }
        }

        public class GuildEntryCellData : CellData
        {

            public GuildEntryCellData(GuildModels.Guild guild) : base(CellType.GUILD_ENTRY)
            {
                this.guild = guild;
            }

            public GuildModels.Guild guild { get; set; }
        }

        /// <summary>
        /// The same list instance is handed to the delegate, so clearing it there also empties it
        /// here, and every add here shows on the next delegate repaint.
        /// </summary>
        private List<CellData> dataList = new List<CellData>();

        private string searchString;
        /// <summary>
        /// A null or empty search string selects the recommended list; any other value runs a
        /// search.
        /// </summary>
        public bool ShowRecommended {
            get {
                return string.IsNullOrEmpty(searchString);
            }
        }

        /// <summary>
        /// Set before each service call and cleared by the matching success or error handler;
        /// WaitOnRequest checks it once per frame.
        /// </summary>
        private bool waitingOnRequest;
        /// <summary>
        /// Counts the service calls; an answer to any but the latest is dropped, so an older
        /// refresh's response cannot add to the list or end the newer refresh's wait.
        /// </summary>
        private int requestCount;

        public void CleanResources() {
            scrollDelegate.Clear();
        }

        /// <summary>
        /// Runs as a coroutine because it yields on the nested call coroutines.
        /// </summary>
        public IEnumerator Refresh(string searchString, GuildStatusChangedDelegate guildStatusChangedCallback)
        {
            dataList.Clear();
            this.searchString = searchString;
            // Resetting before adding keeps only the latest caller's callback subscribed.
            OnGuildStatusChanged = () => { };
            OnGuildStatusChanged += guildStatusChangedCallback;
            // This early repaint shows the cleared list at once, before any answer arrives.
            scrollDelegate.Refresh(scroller, dataList, prefabDictionary, HandleGuildStatusChanged);

            // Pending request first, so its divider and entry sit above the recommended or search
            // results.
            yield return StartCoroutine(RefreshCall());
            if (ShowRecommended)
                yield return StartCoroutine(RecommendCall());
            else
                yield return StartCoroutine(SearchCall());


            RefreshDelegate();
        }

        private void RefreshDelegate()
        {
            // An empty list gets a single no-results divider, so the scroller is left with at
            // least one cell after a refresh.
            if (dataList.IsNullOrEmpty())
            {
                dataList.Add(CreateNoResultsDividerCellData());
            }
            scrollDelegate.Refresh(scroller, dataList, prefabDictionary, HandleGuildStatusChanged);
        }

        private void HandleGuildStatusChanged()
        {
            if (OnGuildStatusChanged != null) {
                OnGuildStatusChanged();
            }
        }

        private IEnumerator RefreshCall()
        {
            // Skipped for a gamer neither in a guild nor waiting on a request; waitingOnRequest is
            // then left untouched and nothing is waited on.
            if (!_guildService.GamerGuild.IsInGuildOrPendingRequest)
                yield break;

            waitingOnRequest = true;
            // The id is captured before the call so each callback compares it with the counter
            // when it fires; for example, if this call took 3 and a later refresh took 4, answers
            // for 3 are ignored.
            int request = ++requestCount;
            _guildService.Refresh<GuildResponses.GuildResponseBase>(
                response => { if (request == requestCount) HandleRefreshResponse(response); },
                error => { if (request == requestCount) HandleServerError(error); });
            yield return StartCoroutine(WaitOnRequest());
        }

        private void HandleRefreshResponse(GuildResponses.GuildResponseBase response) {
            AddPendingRequests(response);
            waitingOnRequest = false;
        }

        private IEnumerator RecommendCall()
        {
            waitingOnRequest = true;
            int request = ++requestCount;
            _guildService.Recommend<GuildResponses.GuildResponseBase>(
                response => { if (request == requestCount) HandleRecommendResponse(response); },
                error => { if (request == requestCount) HandleServerError(error); });
            yield return StartCoroutine(WaitOnRequest());
        }

        private void HandleRecommendResponse(GuildResponses.GuildResponseBase response){
            AddRecommendedGuilds(response);
            waitingOnRequest = false;
        }

        private IEnumerator SearchCall()
        {
            waitingOnRequest = true;
            int request = ++requestCount;
            _guildService.Search<GuildResponses.GuildResponseBase>(searchString,
                response => { if (request == requestCount) HandleSearchResponse(response); },
                error => { if (request == requestCount) HandleServerError(error); });
            yield return StartCoroutine(WaitOnRequest());
        }

        private void HandleSearchResponse(GuildResponses.GuildResponseBase response)
        {
            AddSearchResults(response);
            waitingOnRequest = false;
        }

        private IEnumerator WaitOnRequest() {
            while (waitingOnRequest) {
                yield return null;
            }
        }

        /// <summary>
        /// Clears the wait flag first so the waiting coroutine ends and the refresh completes with
        /// whatever was added so far; the mapped error action runs only once the error controller
        /// invokes its callback.
        /// </summary>
        private void HandleServerError(IErrors error) {
            waitingOnRequest = false;
            _errorController.ProcessError(error, () => {
                ExcecuteErrorAction(GuildErrors.GetActionFromErrorCode(error.ErrorCode));
            });
        }

        private void ExcecuteErrorAction(GuildErrors.Actions errorAction) {
            switch(errorAction) {
            case GuildErrors.Actions.NONE:
                break;
            case GuildErrors.Actions.REFRESH_GUILD:
            case GuildErrors.Actions.REFRESH_GUILD_LIST:
                //Causes the controller to reset back to initial state
                HandleGuildStatusChanged();
                break;
            }
        }

        private void AddPendingRequests(GuildResponses.GuildResponseBase response)
        {
            // Adds the gamer's guild under the pending-request divider only when the response
            // carries a guild and the gamer's member rank is None; a gamer with any other rank
            // gets nothing here.
            if (response.Guild == null || response.Member.Rank != GuildModule.Enums.GuildRank.None)
                return;

            dataList.Add(CreatePendingRequestsDividerCellData());
            dataList.Add(new GuildEntryCellData(response.Guild));
        }

        private void AddRecommendedGuilds(GuildResponses.GuildResponseBase response)
        {
            // A null or empty guild array gets the no-results divider in place of a heading, so
            // RefreshDelegate finds the list non-empty and adds no second one.
            if (response.Guilds.IsNullOrEmpty())
            {
                dataList.Add(CreateNoResultsDividerCellData());
                return;
            }
            dataList.Add(CreateRecommendedGuildsDividerCellData());
            AddGuilds(response.Guilds);
        }

        private void AddSearchResults(GuildResponses.GuildResponseBase response)
        {
            if (response.Guilds.IsNullOrEmpty())
            {
                dataList.Add(CreateNoResultsDividerCellData());
                return;
            }
            dataList.Add(CreateResultsDividerCellData());
            AddGuilds(response.Guilds);
        }

        private void AddGuilds(GuildModels.Guild[] guilds)
        {
            for (int i = 0; i < guilds.Length; i++)
            {
                dataList.Add(new GuildEntryCellData(guilds[i]));
            }
        }

        /// <summary>
        /// Divider titles are localized each time one is made, from the keys in the helpers below.
        /// </summary>
        private DividerCellData CreateLocalizedDividerCellData(string locKey)
        {
            return new DividerCellData(_localizationService.GetStringForKey(locKey));
        }

        private DividerCellData CreateNoResultsDividerCellData()
        {
            return CreateLocalizedDividerCellData("loc_generic_no_results");
        }

        private DividerCellData CreatePendingRequestsDividerCellData()
        {
            return CreateLocalizedDividerCellData("loc_guild_pending_request");
        }

        private DividerCellData CreateRecommendedGuildsDividerCellData()
        {
            return CreateLocalizedDividerCellData("loc_guild_recommended_guilds");
        }

        private DividerCellData CreateResultsDividerCellData()
        {
            return CreateLocalizedDividerCellData("loc_generic_results");
        }

    }
}
