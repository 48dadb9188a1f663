/*
 * Unranked PvP variant that hides the energy balance and prices the battle button at the unranked
 * energy cost.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.PvpModule.Constants;

namespace BridaFen.Pulse.App.BattlePrep
{
    public class UnrankedPvpBattlePrepControllerStrategy : PvpBattlePrepControllerStrategy
    {
        public UnrankedPvpBattlePrepControllerStrategy(BattleConstants.BattleType pvpType) : base(pvpType)
        {
        }

        protected override void SetEnergy()
        {
            // The button price is still set even though the balance container is hidden.
            battlePrepController.EnergyBalanceContainer.SetActive(false);
            battlePrepController.BattleButton.SetEnergyPrice(Const.EnergyType.Battle, PvpConstants.UNRANKED_ENERGY_COST);
        }
    }
}
