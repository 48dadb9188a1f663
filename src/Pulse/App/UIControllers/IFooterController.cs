/*
 * Declares a write-only Display flag for the footer and a summary view enum numbered 0 to 2, with
 * NOT_SHOWING as the zero default.
 */
using BridaFen.MVP.Scenes.Base;

namespace BridaFen.Pulse.App.UIControllers
{
    public enum SUMMARY_VIEW_STATE
    {
        NOT_SHOWING = 0,
        SHOWING_ESSENCES,
        SHOWING_RUNES
    }

    public interface IFooterController
    {
        bool Display { set; }
    }
}
