/*
 * Contract for a popup's controller: it takes a request model, initializes, closes, and reports
 * through an out flag whether it handled a back press.
 */
using UnityEngine;

namespace BridaFen.MVP.Popups.Base
{
    public interface IPopupController
    {
        void SetRequestModel(Messages.IPopupRequestModel model);
        
        void Initialize();
        
        void Close();
        
        void HandleBackButton(out bool handled);
        
        bool ExpectData { get; }
        
        GameObject Root { get; }
        
        string PopupName { get; }
    }
}
