/*
 * Turns Escape key releases into back-button handling while the controller is enabled. Each frame
 * it checks the popup system first and then the scene system. It passes the press to the current
 * controller of the first system that has entries. It then raises the subscribed handlers with the
 * flag that controller returns, or with false when neither system has entries.
 */
using System;

using UnityEngine;

using BridaFen.Common.Singleton;
using BridaFen.MVP.Common;
using BridaFen.MVP.Popups;
using BridaFen.MVP.Popups.Base;
using BridaFen.MVP.Scenes;
using BridaFen.MVP.Scenes.Base;

namespace BridaFen.MVP.Common
{
    public class AndroidButtonController : SingletonUnit<AndroidButtonController>
    {
        /// <summary>
        /// Starts false, so Update does nothing until SetEnabled(true) is called.
        /// </summary>
        protected bool _enabled;
        protected event Action<bool> _onBackButtonHandle;
        
        public void SubscribeOnBackButtonHandle(Action<bool> action)
        {
            this._onBackButtonHandle += action;
        }
        
        public void UnsubscribeOnBackButtonHandle(Action<bool> action)
        {
            this._onBackButtonHandle -= action;
        }
        
        public void SetEnabled(bool enabled)
        {
            this._enabled = enabled;
        }
        
        /// <summary>
        /// Raises the handlers with true without asking any popup or scene controller.
        /// </summary>
        protected void TriggerOnBackButton()
        {
            if (this._onBackButtonHandle != null)
            {
                this._onBackButtonHandle(true);
            }
        }
        
        public AndroidButtonController() { }
        
        private void Update()
        {
            if (!this._enabled) { return; }
            
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                // Popups take priority: while any popup is open, the scene controller is not
                // consulted.
                if (PopupSystemController.instance != null && PopupSystemController.instance.PopupCount > 0)
                {
                    bool closePopup;
                    IPopupController popupController = PopupSystemController.instance.CurrentController;
                    // If the count is positive but there is no current controller, no handler is
                    // raised for this press.
                    if (popupController != null)
                    {
                        popupController.HandleBackButton(out closePopup);
                        if (this._onBackButtonHandle != null)
                        {
                            this._onBackButtonHandle(closePopup);
                        }
                    }
                }
                else if (SceneSystemController.instance != null && SceneSystemController.instance.SceneCount > 0)
                {
                    bool ignoreBackButton = false;
                    ISceneController sceneController = SceneSystemController.instance.CurrentController;
                    if (sceneController != null)
                    {
                        sceneController.HandleBackButton(out ignoreBackButton);
                        if (this._onBackButtonHandle != null)
                        {
                            this._onBackButtonHandle(ignoreBackButton);
                        }
                    }
                }
                else
                {
                    if (this._onBackButtonHandle != null)
                    {
                        this._onBackButtonHandle(false);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Marked serializable so Unity can store a UnityEvent with a bool argument and show it in the
    /// inspector.
    /// </summary>
    [Serializable]
    public class BooleanUnityEvent : UnityEngine.Events.UnityEvent<Boolean>{ }
}
