/*
 * Abstract base for chat popup views. Besides the inherited check, it rejects a model whose Data
 * is null and logs a warning.
 */
using UnityEngine;
using BridaFen.MVP.Common;

namespace BridaFen.Chat.Presentation.Popup
{
    public abstract class ChatPopupView : SingleEventView<ChatPopupModel>
    {
        protected override bool CheckModel (ChatPopupModel model)
        {
            if(!base.CheckModel(model))
                return false;

            if(null == model.Data)
            {
                Debug.LogWarning("ChatPopupModel data is null");
                return false;
            }
            return true;
        }
    }
}
