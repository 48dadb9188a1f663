/*
 * Two abstract bases for views bound to a ChatChannelModel. One is a plain single-event view and
 * the other also drives a UI component of type V. Both accept a model only when the inherited
 * check passes and the model is non-null.
 */
using BridaFen.MVP.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using BridaFen.Chat.App;

namespace BridaFen.Chat.Presentation
{
    public abstract class BaseChatChannelView : SingleEventView<ChatChannelModel>
    {
        protected override bool CheckModel (ChatChannelModel model)
        {
            if(!base.CheckModel(model))
                return false;

            if(null == model)
                return false;

            return true;
        }
    }
    
    public abstract class BaseChatChannelView<V> : SingleEventView<V, ChatChannelModel> where V : UIBehaviour
    {
        protected override bool CheckModel (ChatChannelModel model)
        {
            if(!base.CheckModel(model))
                return false;

            if(null == model)
                return false;

            return true;
        }
    }
}
