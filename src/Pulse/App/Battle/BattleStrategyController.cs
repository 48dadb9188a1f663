/*
 * Maps each battle type to the strategy object that carries its differences and hands out the
 * matching instance with the owning BattleController attached. Each controller builds its own set
 * of strategies, one instance per entry. The four PVE-like types therefore each get a separate
 * PveBattleControllerStrategy, and unranked and direct PVP each get a separate unranked strategy.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using Zenject;

namespace BridaFen.Pulse.App.Battle
{
    public class BattleStrategyController
    {
        private BattleController battleController;

        /// <summary>
        /// Any battle type not listed here makes GetBattleStrategyByType return null.
        /// </summary>
        private Dictionary<BattleConstants.BattleType, BaseBattleControllerStrategy> registeredStrategies =
            new Dictionary<BattleConstants.BattleType, BaseBattleControllerStrategy>
            {
                { BattleConstants.BattleType.PVE, new PveBattleControllerStrategy() },
                { BattleConstants.BattleType.TUTORIAL, new PveBattleControllerStrategy()},
                { BattleConstants.BattleType.JSON_TEST, new PveBattleControllerStrategy()},
                { BattleConstants.BattleType.CUSTOM_TEST, new PveBattleControllerStrategy()},
                { BattleConstants.BattleType.PVP_RANKED, new RankedPvpBattleControllerStrategy()},
                { BattleConstants.BattleType.PVP_UNRANKED, new UnrankedPvpBattleControllerStrategy()},
                { BattleConstants.BattleType.PVP_DIRECT, new UnrankedPvpBattleControllerStrategy()},
                { BattleConstants.BattleType.PVP_GUILDWAR, new GuildPvpBattleControllerStrategy()},
            };

        public BattleStrategyController(BattleController battleController)
        {
            this.battleController = battleController;
        }

        public BaseBattleControllerStrategy GetBattleStrategyByType(BattleConstants.BattleType battletStrategyType)
        {
            if (!registeredStrategies.ContainsKey(battletStrategyType))
            {
                return null;
            }

            BaseBattleControllerStrategy strategy = registeredStrategies[battletStrategyType];
            // Rebinds on every call. Repeated requests for one type return the same instance,
            // bound again to the same controller.
            strategy.SetBattleController(battleController);

            return strategy;
        }
    }
}
