/*
 * Collection detail popup kinds numbered from 0, matching by name the card back, rune and essence
 * detail builders of IPopupRequestService.
 */
namespace BridaFen.Pulse.App.LoadingModule
{
    public enum CollectionPopupType
    {
        CardBackDetails = 0,
        RuneDetails,
        EssenceDetails
    }
}
