/*
 * Holds the chat popup's ChatPopupData and calls RaiseEvent whenever the data object is replaced.
 * It also does so when the guild name or active tab is changed through its properties.
 */
using BridaFen.MVP.Common;
using UnityEngine;

namespace BridaFen.Chat.Presentation.Popup
{
    public class ChatPopupModel : MonoEventModel<ChatPopupModel>
    {
        /// <summary>
        /// Stored as passed, not copied, so edits made directly on the object raise no event.
        /// </summary>
        private ChatPopupData _model;

        public override bool IsEmpty {
            get {
                return null == _model;
            }
        }

        public void SetModel(ChatPopupData model)
        {
            _model = model;
            RaiseEvent(this);
        }

        public ChatPopupData Data {
            get{
                return _model;
            }
        }

        /// <summary>
        /// Both setters write into _model, so SetModel must have supplied non-null data before
        /// either one is used.
        /// </summary>
        public string GuildName {
            get{
                return _model.guildName;
            }
            set{
                _model.guildName = value;
                RaiseEvent(this);
            }
        }

        public bool GuildChatActive {
            get{
                return _model.isGuildChatActive;
            }
            set{
                _model.isGuildChatActive = value;
                RaiseEvent(this);
            }
        }
    }
}
