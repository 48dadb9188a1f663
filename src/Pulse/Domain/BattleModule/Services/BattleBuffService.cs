/*
 * Exposes buff lookups for battles: the string for a buff effect type and the keys for max HP,
 * attack, defense, magic attack, magic defense and speed. Each method forwards straight to
 * IBattleBuffRepository, which must be supplied at construction. The class adds no logic or state
 * of its own.
 */
using System;

using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.BattleModule.Repositories;

namespace BridaFen.Pulse.Domain.BattleModule.Services 
{
    public class BattleBuffService : IBattleBuffService 
	{
		private IBattleBuffRepository _battleBuffRepository;
        public BattleBuffService(IBattleBuffRepository battleBuffRepository) 
		{
			// A null repository is rejected here, so no later call can fail on a null field.
			if(battleBuffRepository == null) 
			{
				throw new ArgumentNullException("battleBuffRepository == null");
			}
			_battleBuffRepository = battleBuffRepository;
        }
        
        #region IBattleBuffService implementation

        public string GetStringForBuffEffectType(BattleConstants.BuffEffectType buffEffectType)
		{
			return _battleBuffRepository.GetStringForBuffEffectType(buffEffectType);
		}
		
		public string GetMaxHpKey()
		{
			return _battleBuffRepository.GetMaxHpKey();
		}
		
		public string GetAtkKey()
		{
			return _battleBuffRepository.GetAtkKey();
		}
		
		public string GetDefKey()
		{
			return _battleBuffRepository.GetDefKey();
		}
		
		public string GetMagAtkKey()
		{
			return _battleBuffRepository.GetMagAtkKey();
		}
		
		public string GetMagDefKey()
		{
			return _battleBuffRepository.GetMagDefKey();
		}
		
		public string GetSpeedKey()
		{
			return _battleBuffRepository.GetSpeedKey();
		}

        #endregion
    }
}
