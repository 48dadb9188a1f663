using BridaFen.MVP.Popups.Base;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.LoadingModule;
using System;

namespace BridaFen.Pulse.App.Repositories
{
    /// <summary>
    /// Owns the popup stack, pushing, queuing and clearing popups.
    /// </summary>
    public interface IPopupRepository
    {
        bool IsProcessingRequest { get; }
        int StackCount { get; }

        bool IsPopupInStack(string popupName);

        /// <summary>
        /// Returns the current controller in context or null
        /// </summary>
        T GetActiveController<T>() where T : BasePopupController;

        /// <summary>
        /// Push a popup and get the response model for processing
        /// </summary>
        PopupResponseModel Push(
            PopupRequestModel request,
            LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay,
            bool explicitInject = false,
            bool restrictToOne = false,
            Action<PopupResponseModel> onComplete = null);

        /// <summary>
        /// Empties the stack; UnloadAllPopups also frees the loaded popups.
        /// </summary>
        void ClearStack();

        /// <summary>
        /// Same as Push but waits until the current request finishes.
        /// </summary>
        void QueuePush(PopupRequestModel requestModel, LoadingType loadingType, bool explicitInject, bool restrictToOne, Action<PopupResponseModel> onComplete);
        void UnloadAllPopups();
    }
}
