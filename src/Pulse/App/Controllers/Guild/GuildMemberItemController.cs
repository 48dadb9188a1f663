/*
 * Scroller cell for one guild member: binds the row data to the member view and forwards taps to
 * that data's click event.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using BridaFen.Pulse.Presentation.Views.Guild;

namespace BridaFen.Pulse.App.Controllers.Guild
{
    public class GuildMemberItemController : EnhancedScrollerCellView
    {
        [SerializeField] GuildMemberView guildMemberView;

        GuildMemberItemData Data;

        bool initialized;

        public void SetData(GuildMemberItemData data)
        {
            Initialize();
            Data = data;
            guildMemberView.Initialize(Data.GuildMember);
        }

        public void TriggerClickEvent()
        {
            Data.TriggerClickEvent();
        }

        void Initialize()
        {
            // The flag survives recycling, so Zenject injection into this object runs on the first
            // SetData only.
            if (!initialized)
            {
                gameObject.Inject();
                initialized = true;
            }
        }
    }
}
