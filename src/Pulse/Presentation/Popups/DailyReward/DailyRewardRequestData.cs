/*
 * Carries only the action to run when the daily reward popup closes.
 */
using System;

namespace BridaFen.Pulse.Presentation.Popups.DailyReward
{
    public class DailyRewardRequestData
    {
        public Action OnClose;
    }
}
