/*
 * Maps each battle type to a prep strategy and returns it with this scene controller attached.
 * PVE, the two test types and the tutorial share the PVE strategy. Ranked and unranked PvP
 * strategies are built with their own battle type, and guild war gets the guild strategy.
 */
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Constants;

namespace BridaFen.Pulse.App.BattlePrep
{
    public class BattlePrepStrategyController
    {
        BattlePrepSceneController battlePrepController;
        
        /// <summary>
        /// Each entry is its own instance, created once per controller and reused on every lookup,
        /// so fields a strategy sets, such as the guild war event, persist between calls.
        /// </summary>
        System.Collections.Generic.Dictionary<BattleConstants.BattleType, BaseBattlePrepControllerStrategy> registeredStrategies = new System.Collections.Generic.Dictionary<BattleConstants.BattleType, BaseBattlePrepControllerStrategy>
        {
            {BattleConstants.BattleType.PVE, new PveBattlePrepControllerStrategy()},
            {BattleConstants.BattleType.CUSTOM_TEST, new PveBattlePrepControllerStrategy()},
            {BattleConstants.BattleType.JSON_TEST, new PveBattlePrepControllerStrategy()},
            {BattleConstants.BattleType.TUTORIAL, new PveBattlePrepControllerStrategy()},

            {BattleConstants.BattleType.PVP_RANKED, new RankedPvpBattlePrepControllerStrategy(BattleConstants.BattleType.PVP_RANKED)},
            {BattleConstants.BattleType.PVP_UNRANKED, new UnrankedPvpBattlePrepControllerStrategy(BattleConstants.BattleType.PVP_UNRANKED)},
            {BattleConstants.BattleType.PVP_DIRECT, new UnrankedPvpBattlePrepControllerStrategy(BattleConstants.BattleType.PVP_DIRECT)},

            {BattleConstants.BattleType.PVP_GUILDWAR, new GuildPvpBattlePrepControllerStrategy(BattleConstants.BattleType.PVP_GUILDWAR)},
        };

        public BattlePrepStrategyController(BattlePrepSceneController battlePrepController)
        {
            this.battlePrepController = battlePrepController;
        }

        public BaseBattlePrepControllerStrategy GetBattlePrepStrategyByType(BattleConstants.BattleType battlePrepStrategyType)
        {
            // An unregistered type returns null rather than throwing, so callers must check the
            // result.
            if(!registeredStrategies.ContainsKey(battlePrepStrategyType))
            {
                return null;
            }
            
            var strategy = registeredStrategies[battlePrepStrategyType];
            // Reattaching on every lookup keeps the returned strategy pointed at this controller.
            strategy.SetBattlePrepController(battlePrepController);
            
            return strategy;
        }
    }
}
