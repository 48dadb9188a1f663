/*
 * Hosts the shop controller and initializes it with the requested shop section, this popup's Close
 * and the request's OnShopClose callback. CloseShop runs OnShopClose when it is set and then
 * closes the popup.
 */
using BridaFen.MVP.Popups.Base;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Controllers.MainMenu;
using BridaFen.Pulse.App.Controllers.ShopModule;
using BridaFen.Pulse.Presentation.Popups.Shop;
using BridaFen.Pulse.App.Services;
using Zenject;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.App.Controllers.ControllerModels;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Shop
{
    public class ShopPopupController : BasePopupController<ShopPopupRequestData>
    {
        [SerializeField]
        private ShopModule.ShopController shopController;

        public override void Initialize()
        {
            // Close and OnShopClose are handed to the shop controller as two separate callbacks.
            shopController.Initialize(_modelData.parameters.CurrentRequestType, Close, _modelData.parameters.OnShopClose);
        }

        public void CloseShop()
        {
            if (_modelData.parameters.OnShopClose != null)
            {
                _modelData.parameters.OnShopClose();
            }
            Close();
        }
    }
}
