/*
 * Contract for a loading tip with a message and its key, a defeat-popup flag, and popup button
 * text, key, link and int link type.
 */
using BridaFen.Pulse.Domain.HintModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models
{
    public interface ILoadingTips : IDataModel, IMasterDataModel
    {
        long Id { get; set; }
        string Message { get; set; }
        string MessageLK { get; set; }
        bool IsDefeatPopup { get; set; }
        string PopupButtonText { get; set; }
        string PopupButtonTextLK { get; set; }
        string PopupButtonLink { get; set; }
        int PopupButtonLinkType { get; set; }
        /// <summary>
        /// Typed HintConstants.HintActionType counterpart of the settable int PopupButtonLinkType;
        /// it has no setter of its own.
        /// </summary>
        HintConstants.HintActionType PopupButtonLinkTypeEnum { get; }
    }
}
