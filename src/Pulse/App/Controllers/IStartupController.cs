/*
 * Declares startup steps that report back through callbacks: Initialize, LoadAccount with separate
 * bool success and LCD.LCDError error callbacks, PreLogin, Login, PostLogin and Restart.
 */
using System;

namespace BridaFen.Pulse.App.Controllers
{
    public interface IStartupController
    {
        bool FirstTimeUser { get; }

        void Initialize(bool firstTime, Action onInit = null);

        void SetDataObject(object dataObject);

        Action OnLCDInit { get; set; }

        void LoadAccount(Action<bool> onComplete, Action<LCD.LCDError> onError);
       
        void LCDError(string msg);

        void PreLogin(Action<bool> callback);

        void Login(Action callback);

        void PostLogin(Action callback = null);

        void Restart(Action onComplete);
    }
}
