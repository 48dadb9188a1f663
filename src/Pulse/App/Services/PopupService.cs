/*
 * Exposes the popup stack through an injected repository. Pushes, queued pushes, stack queries,
 * clearing and unloading are all forwarded with their arguments unchanged, and the service keeps
 * no state. Unless callers pass other values, both push methods use a time-based spinner overlay
 * as the loading type, leave explicit injection and the one-instance restriction off, and set no
 * completion callback.
 */
using System;
using BridaFen.MVP.Popups.Base;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Repositories;
using UnityEngine;

namespace BridaFen.Pulse.App.Services{
	public class PopupService : IPopupService
	{
        IPopupRepository _popupRepository;

        public bool IsProcessingRequest
        {
            get { return _popupRepository.IsProcessingRequest; }
        }

		public PopupService(IPopupRepository popupRepository){
            _popupRepository = popupRepository;
		}

        public int StackCount {
            get {
                return _popupRepository.StackCount;
            }
        }

		public bool IsPopupInStack(string popupName){
            return _popupRepository.IsPopupInStack(popupName);
		}

        public T GetActiveController<T>() where T : BasePopupController
        {
            return _popupRepository.GetActiveController<T>();
        }

		/// <summary>
		/// Push returns the repository's response model directly, while QueuePush returns nothing.
		/// A queued request's outcome therefore reaches the caller here only through onComplete.
		/// </summary>
		public PopupResponseModel Push(PopupRequestModel request, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay, bool explicitInject = false, bool restrictToOne = false, Action<PopupResponseModel> onComplete = null){
            return _popupRepository.Push(request, loadingType, explicitInject, restrictToOne, onComplete);
		}


		public void ClearStack(){
            _popupRepository.ClearStack();
		}

		public void QueuePush(PopupRequestModel requestModel, LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay, bool explicitInject = false, bool restrictToOne = false, Action<PopupResponseModel> onComplete = null){
            _popupRepository.QueuePush(requestModel, loadingType, explicitInject, restrictToOne, onComplete);
		}

        public void UnloadAllPopups(){
            _popupRepository.UnloadAllPopups();
		}
	}
}
