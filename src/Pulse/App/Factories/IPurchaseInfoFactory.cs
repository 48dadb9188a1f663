/*
 * Declares three overloads that build a UIPurchaseInfo, from a continue popup stage event, a
 * purchase type or a purchase model; IPopupRequestService.GetPurchasePopup takes the result.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Presentation.Views.Utils;
using BridaFen.Pulse.Domain.PurchaseModule.Constants;

namespace BridaFen.Pulse.App.Factories
{
    public interface IPurchaseInfoFactory
    {
        UIPurchaseInfo Create(IContinuePopUpStageEvent continuePopUpStageEvent);
        UIPurchaseInfo Create(PurchaseConstants.PurchaseTypes purchaseType);
        UIPurchaseInfo Create(IPurchase purchase);
    }
}
