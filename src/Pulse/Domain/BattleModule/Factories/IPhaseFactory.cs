/*
 * Builds a battle phase from a phase type number, a phase instance and an untyped parent
 * controller.
 */
namespace BridaFen.Pulse.Domain.BattleModule.Factories
{
    public interface IPhaseFactory
    {
        AbstractBattlePhase BuildPhase(int phaseType, AbstractBattlePhase abstractPhase, object parentController);
    }
}
