/*
 * Holds the channel list data for the popup and raises a change event each time data is set, so
 * subscribed views can rebuild.
 */
using BridaFen.MVP.Common;
using UnityEngine;

 namespace BridaFen.Pulse.App.Controllers.PopupControllers.ChatChannelsList
{
    public class ChatChannelListModel : MonoEventModel<ChatChannelListModel>
    {
        private ChatChannelListData _model;

        public override bool IsEmpty
        {
            get
            {
                // Counts as empty until SetModel is given non-null data.
                return _model == null;
            }
        }

        public void SetModel(ChatChannelListData model)
        {
            _model = model;

            RaiseEvent(this);
        }

        public ChatChannelListData Data
        {
            get
            {
                return _model;
            }
        }

    }
}
