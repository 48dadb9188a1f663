/*
 * Builds battle objects for a given battle type: CreateBattleStateWithType picks a state class by
 * type, and CreateBattleHandler looks the type up in a caller-supplied table of handler
 * constructors.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.Domain.BattleModule.Factories
{
    public class BattleFactory : IBattleFactory
    {
        public BattleFactory()
        {
        }

        public IBattleState CreateBattleStateWithType(BattleConstants.BattleType battleType, params object[] dataObjects)
        {
            // Stays null for any battle type not listed in the switch, so callers get null back
            // rather than an exception.
            IBattleState state = null;

            switch (battleType)
            {
                case BattleConstants.BattleType.PVE:
                case BattleConstants.BattleType.TUTORIAL:
                case BattleConstants.BattleType.JSON_TEST:
                case BattleConstants.BattleType.CUSTOM_TEST:
                {
                    // The extra data objects are passed only to the PvP state; these types ignore
                    // them.
                    state = new BattleState(battleType);
                    break;
                }

                case BattleConstants.BattleType.PVP_RANKED:
                case BattleConstants.BattleType.PVP_UNRANKED:
                case BattleConstants.BattleType.PVP_DIRECT:
                case BattleConstants.BattleType.PVP_GUILDWAR:
                {
                    state = new BattlePvpState(battleType, dataObjects);
                    break;
                }
            }

            return state;
        }

        public BaseBattleHandler CreateBattleHandler(
            BattleConstants.BattleType battleType,
            Dictionary<BattleConstants.BattleType, Func<BaseBattleHandler>> registeredTypes
        )
        {
            // An unregistered type is an error here, unlike the state factory above, which returns
            // null.
            if (!registeredTypes.TryGetValue(battleType, out var handler))
            {
                throw new Exception($"Battle type: {battleType} does not have a handler!");
            }

            // Runs the registered delegate on every call, so each call gets whatever that delegate
            // returns.
            BaseBattleHandler battleHandler = handler();

            return battleHandler;
        }
    }
}
