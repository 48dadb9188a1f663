/*
 * Maps each input strategy type to one shared strategy instance and hands it out bound to this
 * controller's battle controller.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.App.Battle
{
    public class InputStrategyController
    {
        private BattleController battleController;

        /// <summary>
        /// The instances are created once per controller and then reused, so state such as a
        /// running coroutine carries over between requests for the same type.
        /// </summary>
        private Dictionary<InputStrategyType, BasePlayerInputStrategy> registeredStrategies = new Dictionary<InputStrategyType, BasePlayerInputStrategy>()
        {
            {InputStrategyType.MANUAL, new ManualPlayerInputStrategy()},
            {InputStrategyType.AUTO, new AutomaticPlayerInputStrategy()},
            {InputStrategyType.PVP, new PvpPlayerInputStrategy()},
            {InputStrategyType.PVE, new PvePlayerInputStrategy()},
        };

        public InputStrategyController(BattleController battleController)
        {
            this.battleController = battleController;
        }

        /// <summary>
        /// Returns null for an unregistered type. Otherwise it rebinds the battle controller on
        /// every call before returning the shared instance.
        /// </summary>
        public BasePlayerInputStrategy GetInputStrategyByType (InputStrategyType inputStrategyType)
        {
            if (!registeredStrategies.ContainsKey(inputStrategyType))
            {
                return null;
            }
            BasePlayerInputStrategy strategy = registeredStrategies [inputStrategyType];
            strategy.SetBattleController (battleController);
            return strategy;
        }
    }
}
