/*
 * Localization keys for the title and description of the not-enough-funds pop-up.
 */
namespace BridaFen.Pulse.App.Common.Constants
{
    public class PopUpRequestConstants
    {
        public const string POPUP_NOT_ENOUGH_FUNDS_TITLE_KEY = "loc_not_enough_funds_title";
        public const string POPUP_NOT_ENOUGH_FUNDS_DESCRIPTION_KEY = "loc_not_enough_funds_description";
    }
}
