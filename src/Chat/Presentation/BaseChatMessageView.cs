/*
 * Abstract bases for views bound to a ChatMessageModel, in a plain variant and a UI-component (V)
 * variant. Each keeps the inherited model check and adds one rule. A model whose ChatMessage is
 * null is rejected and a warning is written to the Unity log, so this check never passes a model
 * that has no message.
 */
using BridaFen.MVP.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using BridaFen.Chat.App;

namespace BridaFen.Chat.Presentation
{
    public abstract class BaseChatMessageView : SingleEventView<ChatMessageModel>
    {
        protected override bool CheckModel (ChatMessageModel model)
        {
            if(!base.CheckModel(model))
                return false;

            if(null == model.ChatMessage)
            {
                Debug.LogWarning("ChatMessage Model is null");
                return false;
            }

            return true;
        }
    }
    
    public abstract class BaseChatMessageView<V> : SingleEventView<V, ChatMessageModel> where V : UIBehaviour
    {
        protected override bool CheckModel (ChatMessageModel model)
        {
            if(!base.CheckModel(model))
                return false;

            if(null == model.ChatMessage)
            {
                Debug.LogWarning("ChatMessage Model is null");
                return false;
            }

            return true;
        }
    }
}
