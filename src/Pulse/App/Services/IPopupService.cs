/*
 * Declares popup stack handling: pushing a PopupRequestModel at once or through a queue, clearing
 * the stack, unloading popups and looking up the active controller by type.
 */
using System;
using BridaFen.MVP.Popups.Base;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.App.Services
{
    public interface IPopupService
    {
        bool IsProcessingRequest { get; }
        int StackCount { get; }
        bool IsPopupInStack(string popupName);

        /// <summary>
        /// T must derive from BasePopupController, so callers name the controller class they
        /// expect.
        /// </summary>
        T GetActiveController<T>() where T : BasePopupController;

        PopupResponseModel Push(PopupRequestModel request,
            LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay,
            bool explicitInject = false, bool restrictToOne = false, Action<PopupResponseModel> onComplete = null);

        void ClearStack();

        /// <summary>
        /// Returns void, so the PopupResponseModel reaches the caller only through onComplete.
        /// </summary>
        void QueuePush(PopupRequestModel requestModel, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay,
            bool explicitInject = false, bool restrictToOne = false,
            Action<PopupResponseModel> onComplete = null);

        void UnloadAllPopups();
    }
}
