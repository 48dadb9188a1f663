/*
 * Holds the selected chat channel and raises an event with itself on every SetModel, even when the
 * value is null; ChannelName falls back to an empty string.
 */
using BridaFen.MVP.Common;
using System;

namespace BridaFen.Chat.App {
    public class ChatChannelModel : MonoEventModel<ChatChannelModel> {

        private ChatChannel _model;

        public override bool IsEmpty { get { return _model == null; } }

        public void SetModel (ChatChannel channelModel) {
			_model = channelModel; 

			RaiseEvent(this);
		}

		public ChatChannel ChatChannel { get { return _model; } }

		public string ChannelName { get { return _model != null ? _model.name : String.Empty; } }
    }
}
