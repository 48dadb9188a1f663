/*
 * Builds the help popup. The header is localized from the title key. The link button is shown only
 * when a link exists, with its URL, click callback and localized label. Then one item view per
 * help item is created by the injected factory and filled.
 */
using BridaFen.Pulse.App.Controllers.Web;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Popups.StandardHelpPopup
{
    public class StandardHelpPopupView : MonoBehaviour
    {
        [SerializeField] private Text header;
        [SerializeField] private OpenWebPageButton linkButton;
        [SerializeField] private Text linkText;
        [SerializeField] private RectTransform viewParent;

        [Inject] private ILocalizationService     _localizationService;
        [Inject] private HelpPopupItemViewFactory _viewFactory;
        
        public void UpdateModel(IHelpContents data, Action onLinkButtonClicked)
        {
            // The header is required here, since it is set without a null check.
            header.text = _localizationService.GetStringForKey(data.TitleLK);
            
            if (data.Link.IsNullOrEmpty())
            {
                linkButton.gameObject.SetActive(false);
            }
            else
            {
                linkButton.gameObject.SetActive(true);
                linkButton.Url = data.Link;
                linkButton.OnButtonClickedCallback = onLinkButtonClicked;
                linkText.text  = _localizationService.GetStringForKey(data.LinkButtonLK);
            }

            CreateViews(data);
        }

        private void CreateViews(IHelpContents data)
        {
            // Views are created and parented in HelpItems order, so their order as children
            // matches the list. Each call adds a new set of views.
            for (int i = 0; i < data.HelpItems.Count; i++)
            {
                var view = _viewFactory.Create();
                view.UpdateView(data.HelpItems[i]);
                view.transform.SetParent(viewParent);
            }
        }
    }
}
