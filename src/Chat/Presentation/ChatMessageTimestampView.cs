/*
 * Shows how long ago a message was sent. The message's TimeStamp is converted to a DateTime once,
 * and the elapsed time is re-rendered on every Update.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using BridaFen.Chat.Infrastructure;

namespace BridaFen.Chat.Presentation
{
	public class ChatMessageTimestampView : BaseChatMessageView<Text>
	{
        /// <summary>
        /// Time of the current message; null means Update leaves the label alone.
        /// </summary>
        private DateTime? msgeDateTime;

		protected override void OnAllChecked (App.ChatMessageModel model)
		{
		}

		protected override void OnModelChecked (App.ChatMessageModel model)
		{
            // A zero timestamp means no time; the label is blanked and an earlier msgeDateTime is
            // reset so it stops refreshing.
            if(model.TimeStamp == 0)
            {
                _uiComponent.text = string.Empty;
                msgeDateTime = null;
            }
            else
            {
                // The label is not written here; the next Update fills it in.
                msgeDateTime = DateTimeUtil.CreateDateTimeFromMillisecs(model.TimeStamp);
            }
		}
		
		protected override void OnModelNotChecked (App.ChatMessageModel model)
		{
            _uiComponent.text = string.Empty;
            msgeDateTime = null;
		}

        /// <summary>
        /// Recomputes the text on each call, so the shown elapsed time keeps advancing while a
        /// message time is held.
        /// </summary>
        void Update()
        {
            if(msgeDateTime.HasValue)
            {
                _uiComponent.text = DateTimeUtil.GetTimeElapsed(msgeDateTime.Value);
            }
        }
	}
}
