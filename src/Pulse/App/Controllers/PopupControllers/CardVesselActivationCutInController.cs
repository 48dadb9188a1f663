/*
 * Drives the vessel activation cut-in, which shows how each chosen stat changes on awakening.
 * Initialize stores the character and hands it to the view. ShowCardStatChanges reads that stored
 * character, so it must run after Initialize; it queues one entry per stat in the request's
 * Essences and then plays the sequence.
 */
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Presentation.Popups.CardVesselActivation;
using BridaFen.Pulse.Presentation.Views.CardVesselActivation;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
	public class CardVesselActivationCutInController : BasePopupController<CardVesselActivationRequestData>
	{
		[SerializeField]
		private CardVesselActivationCutInView popupView = null;
	    
		private ICharacterProfileStats characterStats = null;
		
		public override void Initialize()
		{
			characterStats = _modelData.Character;
			
			this.popupView.Initialize(characterStats);
		}
	    
		/// <summary>
		/// Returns the base value of a stat, plus its awaken boost when getBaseAttribute is false;
		/// for example BaseAttack 100 and AwakenAttackBoost 15 give 100 or 115. A stat type not in
		/// the switch returns -1.
		/// </summary>
		private int GetAttributeByStat(CharacterConstants.StatsType type, bool getBaseAttribute)
		{
			int attribute = -1;

			switch(type) 
			{
				case CharacterConstants.StatsType.SPEED:
					attribute = characterStats.BaseAgility;
					attribute += getBaseAttribute == false? characterStats.AwakenAgilityBoost : 0;
					break;
				case CharacterConstants.StatsType.ATTACK:
					attribute = characterStats.BaseAttack;
					attribute += getBaseAttribute == false? characterStats.AwakenAttackBoost : 0;
					break;
				case CharacterConstants.StatsType.DEFENSE:
					attribute = characterStats.BaseDefense;
					attribute += getBaseAttribute == false? characterStats.AwakenDefenseBoost : 0;
					break;
				case CharacterConstants.StatsType.HP:
					attribute = characterStats.BaseHp;
					attribute += getBaseAttribute == false? characterStats.AwakenHpBoost : 0;
					break;
				case CharacterConstants.StatsType.MAGIC_ATTACK:
					attribute = characterStats.BaseMagicAttack;
					attribute += getBaseAttribute == false? characterStats.AwakenMagicAttackBoost : 0;
					break;
				case CharacterConstants.StatsType.MAGIC_DEFENSE:
					attribute = characterStats.BaseMagicDefense;
					attribute += getBaseAttribute == false? characterStats.AwakenMagicDefenseBoost : 0;
					break;
			}

			return attribute;
		}

		public void ShowCardStatChanges()
		{
			for (int i = 0; i < _modelData.Essences.Count; i++)
			{
				var stat = _modelData.Essences[i];
				// The same stat is read twice, without and with the boost, to give the before and
				// after values.
				int previousStat = this.GetAttributeByStat(stat, true);
				int afterAwakeningStat = this.GetAttributeByStat(stat, false);
	            
				// The percentage shown comes from the soul fusion slot bonus for this stat, not
				// from the two values above.
				float awakenPercentageDifference = (float)this.characterStats.SoulFusion.GetSlotBonusValue(stat);
				this.popupView.AddStatToSequence(stat, previousStat, afterAwakeningStat, awakenPercentageDifference);
			}
			this.popupView.Play();
		}
	}
}
