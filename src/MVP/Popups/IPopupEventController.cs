/*
 * Registers and removes popup listeners: request start and finish handlers receive the request
 * model, and push handlers receive the pushed popup's controller.
 */
using System;

namespace BridaFen.MVP.Popups
{
    public interface IPopupEventController
    {
        void SubscribeOnRequestStart(Action<Messages.IPopupRequestModel> action);
        
        void UnsubscribeOnRequestStart(Action<Messages.IPopupRequestModel> action);
        
        void SubscribeOnRequestFinish(Action<Messages.IPopupRequestModel> action);
        
        void UnsubscribeOnRequestFinish(Action<Messages.IPopupRequestModel> action);
        
        void SubscribeOnPush(Action<Base.IPopupController> action);
        
        void UnsubscribeOnPush(Action<Base.IPopupController> action);
    }
}
