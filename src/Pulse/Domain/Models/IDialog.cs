/*
 * Describes a dialog with title and text keys, a portrait, modal and pause flags and pointer
 * settings. Position is an int with a read-only enum view. DismissalTypeEnum, unlike PositionEnum,
 * is settable alongside its int.
 */
using BridaFen.Pulse.Domain.DialogModule.Enums;
using BridaFen.Pulse.Domain.Models;
namespace BridaFen.Pulse.Domain.Models {
  public interface IDialog : IDataModel, IMasterDataModel {
    long Id { get; set; }
    string TitleLK { get; set; }
    string TextLK { get; set; }
    long PortraitId { get; set; }
    int Position { get; set; }
    bool IsModal { get; set; }
    int DismissalType { get; set; }
    bool ShowPointer { get; set; }
    string PointerTarget { get; set; }
    bool Pause { get; set; }
    DialogPosition PositionEnum { get; }
    DialogDismissalType DismissalTypeEnum { get; set; }
    string PointerTargetTag { get; }
    float PointerTargetAngle { get; }
  }
}
