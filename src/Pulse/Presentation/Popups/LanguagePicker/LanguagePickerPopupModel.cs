/*
 * A popup model bound to LanguagePickerPopupRequestData, adding nothing to BasePopupModel.
 */
using BridaFen.BridaFenLocalization;
using BridaFen.Pulse.Presentation.Popups;

namespace BridaFen.Pulse.Presentation.Popups.LanguagePicker
{
    public class LanguagePickerPopupModel : BasePopupModel<LanguagePickerPopupRequestData>
    {
    }
}
