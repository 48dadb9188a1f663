/*
 * Shows a news item in a popup with an embedded web view. The title and URL come from the request
 * data. A spinner overlay starts as soon as injection finishes and stops when the web view reports
 * that loading is complete. The web view's own back button closes the popup, while the device back
 * button is absorbed.
 */
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.Controllers.Web;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Presentation.Popups.News;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class NewsPopupController : BasePopupController<NewsPopupRequestData>
    {
        [SerializeField] private NewsPopupModel model;
        [SerializeField] private NewsPopupView newsView;
        [SerializeField] private BaseWebViewController webViewController;
        
        [Inject] private ILoadingService _loadingService;
        
        private LoadingType loadingType = LoadingType.SpinnerOverlay;
        
        /// <summary>
        /// This runs right after injection, before Initialize starts loading the page, so the
        /// spinner is already showing while the URL loads.
        /// </summary>
        [PostInject]
        void ShowLoadingSpinner()
        {
            _loadingService.StartLoading(loadingType, null);
        }

        public override void Initialize()
        {
            model.SetModel(_modelData);
            newsView.SetUIValues(_modelData.parameters.GamerNews.NewsModel.LocalizedTitle);
            webViewController.OnLoadComplete += OnWebViewComplete;
            webViewController.LoadUrl(_modelData.parameters.GamerNews.NewsModel.LocalizedUrl);
            // This subscribes the parameterless HandleBackButton overload below, not the override.
            webViewController.OnBackButtonPressed += HandleBackButton;
        }

        private void OnWebViewComplete(BaseWebViewController webView, bool success, string errorMessage)
        {
            // The spinner is stopped whether or not the load succeeded. The success flag and error
            // message are not used.
            _loadingService.StopLoading(loadingType, LoadingSystemType.All);
        }

        private void HandleBackButton()
        {
            Close();
        }

        /// <summary>
        /// The back press is marked handled without closing the popup, so only the web view's back
        /// button closes it.
        /// </summary>
        public override void HandleBackButton(out bool handled) 
        {
            handled = true;
        }
    }
}
