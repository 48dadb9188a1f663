/*
 * Hand card states; NONE is the default value 0.
 */
namespace BridaFen.Pulse.App.Battle
{
    public enum HandCardState
    {
        NONE,
        USED,
        DEAD,
    }
}
