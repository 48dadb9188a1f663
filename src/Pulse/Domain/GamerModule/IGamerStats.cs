/*
 * Groups six settable int values in regular and PvP pairs: RecoverAt, extra energy and overcharge.
 */
namespace BridaFen.Pulse.Domain.GamerModule {
    public interface IGamerStats {
        int RecoverAt { get; set; }

        int PvpRecoverAt { get; set; }

        int ExtraEnergy { get; set; }

        int ExtraPvPEnergy { get; set; }

        int EnergyOvercharge { get; set; }

        int PVPOvercharge { get; set; }
    }
}
