/*
 * Scroller cell that shows one guild member through a GuildMemberView. Configure injects the
 * cell's dependencies the first time it is used, tracked by the initialized flag. Cells the
 * scroller recycles are therefore not injected again before each new member is shown.
 */
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.Presentation.Views.Guild;
using EnhancedUI.EnhancedScroller;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
    public class GuildWarMemberListCellView : EnhancedScrollerCellView
    {
        [UnityEngine.SerializeField] private GuildMemberView guildMemberView;

        private bool initialized;

        public void Configure (IGuildMember guildMember, int eventRank)
        {
            Initialize();
            guildMemberView.Initialize(guildMember);         
        }

        private void Initialize()
        {
            if (!initialized)
            {
                gameObject.Inject();
                initialized = true;
            }
        }

    }
}
