/*
 * Two small contexts for the current stage: a battle context holding a wave id and a modal context
 * holding a cutin id, both settable.
 */
namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerCurrentStageContextBattle
    {
        #region Data

        long WaveId { get; set; }

        #endregion Data
    }

    public interface IGamerCurrentStageContextModal
    {
        #region Data

        int CutinId { get; set; }

        #endregion Data
    }
}
