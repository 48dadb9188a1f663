/*
 * Two pvp direct tab kinds, Active and Passive, values 0 and 1.
 */
namespace BridaFen.Pulse.App.Enums.Pvp
{
    public enum PvpDirectTabType
    {
        Active,
        Passive
    }
}
