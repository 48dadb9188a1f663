/*
 * Axis choices X, Y and Z, with NONE as the default value 0.
 */
namespace BridaFen.Pulse.App.Battle
{
    public enum RotationAxis
    {
        NONE,
        X,
        Y,
        Z,
    }
}
