/*
 * Shows a small widget for one bundle shop: its localized name and, when it has a widget banner
 * id, the matching widget art. CleanResources clears that art from the sprite proxy.
 */
using UnityEngine.UI;
using UnityEngine;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Domain.ShopModule.Constants;
using EnhancedUI.EnhancedScroller;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using Zenject;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.Domain.Models;

using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.ShopModule.Services;
using BridaFen.Pulse.Domain.ShopModule.Repositories;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using BridaFen.Pulse.App.Controllers.ShopModule;
using BridaFen.Pulse.App.UIControllers;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
    public class ShopBundleWidgetView : MonoBehaviour
    {
        [SerializeField] Text title;
        [SerializeField] SpriteProxy widgetSpriteProxy;     

        public void Initialize(IBundleShop bundleShop)
        {           
            title.text = bundleShop.LocalizedBundleName;
            // A widget banner id of 0 means no art, and the proxy is left unchanged.
            if ( bundleShop.WidgetBannerId != 0)
            {
                widgetSpriteProxy.ChangeAsset( AssetPath.GetShopBundleWidgetBundleName( bundleShop.WidgetBannerId ), "widget_ab", "full" );
            }
        }

        public void CleanResources()
        {
            widgetSpriteProxy.Clear();
        }
    }
}
