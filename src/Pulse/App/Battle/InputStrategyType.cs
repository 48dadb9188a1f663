/*
 * Input strategy kinds; NONE is the default value 0.
 */
namespace BridaFen.Pulse.App.Battle
{
    public enum InputStrategyType
    {
        NONE,
        MANUAL,
        AUTO,
        PVP,
        PVE,
    }
}
