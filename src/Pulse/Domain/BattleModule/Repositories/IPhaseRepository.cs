/*
 * Tracks battle phases by int type: the current phase, registered phase instances with their
 * controller, and transitions given as functions that yield the next type.
 */
using System;

namespace BridaFen.Pulse.Domain.BattleModule.Repositories
{
    /// <summary>
    /// Repository dealing with battle phases
    /// </summary>
    public interface IPhaseRepository
    {
        #region methods
        int GetCurrentPhaseType();
        AbstractBattlePhase GetCurrentPhase();
        int GetNextPhaseType(int currentPhaseType);
        void SwitchPhase(int newPhaseType);
        AbstractBattlePhase GetPhaseHandler(int phaseType);
        void RegisterPhase(int phaseType, AbstractBattlePhase phaseInstance, object controller);
        /// <summary>
        /// GetNextPhaseType takes a current type in the same int form that RegisterPhaseTransition
        /// attaches a Func&lt;int&gt; to.
        /// </summary>
        void RegisterPhaseTransition(int phaseType, Func<int> nextPhase);
        void Reset();
        #endregion
    }
}
