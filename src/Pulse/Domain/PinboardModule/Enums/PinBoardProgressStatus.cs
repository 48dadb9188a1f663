/*
 * States a pin board's progress can be in, including not found.
 */
namespace BridaFen.Pulse.Domain.PinboardModule.Enums
{
    public enum PinBoardProgressStatus
    {
        OPEN,
        COMPLETED,
        NOTFOUND,
        CLAIMED
    }
}
