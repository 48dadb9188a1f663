/*
 * Tells a tutorial pin board apart from an event one.
 */
namespace BridaFen.Pulse.Domain.PinboardModule.Enums
{
    public enum PinBoardType
    {
        TUTORIAL,
        EVENT
    }
}
