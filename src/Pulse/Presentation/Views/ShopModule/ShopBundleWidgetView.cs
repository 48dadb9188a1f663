using UnityEngine.UI;
using UnityEngine;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Domain.ShopModule.Constants;
using EnhancedUI.EnhancedScroller;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using Zenject;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.Domain.WebServices;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.AudioModule.Services;
using BridaFen.CoreProps.Enhance.UI;
using BridaFen.Anju;
using BridaFen.Pulse.App.AudioModule.Controllers;

using BridaFen.Pulse.Presentation.Views.Announcements;
using BridaFen.Pulse.Domain.ProfileModule;
using BridaFen.Web.Http;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.ErrorModule.Models;
using BridaFen.Pulse.Domain.AnnouncementsModule.Constants;
using BridaFen.CoreProps.Strings;
using BridaFen.Pulse.Domain.ShopModule.Models.GoldMp;
using BridaFen.Pulse.Domain.ShopModule.Services;
using BridaFen.Pulse.InAppPurchaser;
using BridaFen.Pulse.Network;
using BridaFen.Pulse.Domain.ShopModule.DataModels;
using BridaFen.Pulse.Domain.ShopModule.Repositories;
using BridaFen.Pulse.Domain.ShopModule.Enums;
using BridaFen.Pulse.Domain.StringsServices;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Domain.Models.EventProvider;
using BridaFen.Pulse.CMS.Models.Themes;
using BridaFen.Pulse.Domain.UIModule.TextResources.Interfaces;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using BridaFen.Pulse.Domain.AudioModule.Controllers;
using BridaFen.Pulse.App.Controllers.ShopModule;
using BridaFen.Pulse.App.Controllers.Popups;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.BuildModule;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
    /// <summary>
    /// Small widget that shows a bundle's name and, when it has one, its widget art.
    /// </summary>
    public class ShopBundleWidgetView : MonoBehaviour
    {
        [SerializeField] Text title;
        [SerializeField] SpriteProxy widgetSpriteProxy;     

        public void Initialize(IBundleShop bundleShop)
        {           
            title.text = bundleShop.LocalizedBundleName;
            // Zero means no widget banner. The previous sprite is then kept, not cleared.
            if ( bundleShop.WidgetBannerId != 0)
            {
                widgetSpriteProxy.ChangeAsset( AssetPath.GetShopBundleWidgetBundleName( bundleShop.WidgetBannerId ), "widget_ab", "full" );
            }
        }

        /// <summary>
        /// Releases the loaded sprite. Call this when the widget is no longer shown.
        /// </summary>
        public void CleanResources()
        {
            widgetSpriteProxy.Clear();
        }
    }
}
