/*
 * A button override whose click opens the HelpShift FAQ screen through the shared
 * HelpShiftController singleton, passing null as the argument.
 */
using BridaFen.Common.Singleton;
using BridaFen.HelpShiftWrapper;
using BridaFen.Pulse.App.Controllers.Common;

namespace BridaFen.Pulse.App.Controllers.HelpShift
{
    public class HelpShiftButton : BaseButtonOverride
    {
        public HelpShiftButton() {}

        protected override void OnClick() {
            Singleton<HelpShiftController>.instance.ShowFAQs(null);
        }
    }
}
