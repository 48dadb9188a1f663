/*
 * Ranked PvP variant. Its energy step shows the gamer's current and maximum battle energy and
 * prices the battle button at the ranked energy cost.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.PvpModule.Constants;
namespace BridaFen.Pulse.App.BattlePrep
{
    public class RankedPvpBattlePrepControllerStrategy : PvpBattlePrepControllerStrategy
    {
        /// <summary>
        /// The battle type is stored by the base class and used in the battle scene request.
        /// </summary>
        public RankedPvpBattlePrepControllerStrategy(BattleConstants.BattleType pvpType) : base(pvpType)
        {
        }

        protected override void SetEnergy()
        {
            // Current and maximum energy are read from the gamer service each time Initialize
            // runs.
            battlePrepController.EnergyBalance.ConfigureFaction(Const.EnergyType.Battle,
                                                                  battlePrepController.GamerService.GetGamerCurrentBattleEnergy(),
                                                                  battlePrepController.GamerService.GetGamerMaxBattleEnergy());
            battlePrepController.BattleButton.SetEnergyPrice(Const.EnergyType.Battle, PvpConstants.RANKED_ENERGY_COST);
        }
    }
}
