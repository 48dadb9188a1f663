/*
 * Creates battle state and battle handler objects for a given battle type.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;
using System;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.BattleModule.Factories
{
    public interface IBattleFactory
    {
        IBattleState CreateBattleStateWithType(BattleConstants.BattleType battleType, params object[] dataObjects);
        /// <summary>
        /// The handler comes from a map of battle type to creation function, the same pairing that
        /// IBattleRepository.Register takes one entry at a time.
        /// </summary>
        BaseBattleHandler CreateBattleHandler(BattleConstants.BattleType battleType, Dictionary<BattleConstants.BattleType, Func<BaseBattleHandler>> registeredTypes);
    }
}
