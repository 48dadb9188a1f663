/*
 * Shows a unit's battle numbers: HP through CardHPView, the skill counter, and attack including
 * buff bonuses. UpdateView sets all three from the battle character, and it sets HP instantly
 * rather than animating it. The buff service is injected by Zenject and supplies the key of the
 * attack buff. ClearData resets the HP view's remembered values so the next update does not
 * animate from an earlier unit.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
	public class CardBattleStatsView : MonoBehaviour
	{
		[SerializeField]
		private CardHPView hpView;

		[SerializeField]
		private CardAttributeController statViewController;

		[SerializeField]
		private SkillCounterView skillCounterView;

		[Inject]
		private IBattleBuffService battleBuffService;

		public void UpdateView(IGamerBattleCharacter gamerBattleCharacter, ICharacter characterModel, Dictionary<string, IBuffEffectData> currentBuffs = null)
		{
			UpdateHP(gamerBattleCharacter.Hp, gamerBattleCharacter.MaxHp, animateValue: false);
			UpdateSkillCounter(gamerBattleCharacter.SkillMax, gamerBattleCharacter.GetSkillCurrentCooldown(gamerBattleCharacter.SkillMax));
			UpdateBuffs(gamerBattleCharacter, currentBuffs);
		}

		public void UpdateHP(int hp, int maxHp, bool animateValue = true)
		{
			hpView.UpdateView(hp, maxHp, animateValue);
		}

		public void UpdateBuffs(IGamerBattleCharacter gamerBattleCharacter, Dictionary<string, IBuffEffectData> currentBuffs)
		{
			IBuffEffectData value = null;
			float num = 0f;
			if (currentBuffs != null && currentBuffs.TryGetValue(battleBuffService.GetAtkKey(), out value))
			{
				num = value.TotalValue;
			}
			// The attack buff's TotalValue is truncated and added to base attack, e.g. Atk 100
			// with a 12.7 buff shows 100 against 112. With no buffs or no attack entry, both
			// values are the base attack.
			statViewController.Init(CharacterConstants.StatsType.ATTACK, gamerBattleCharacter.Atk, gamerBattleCharacter.Atk + (int)num);
		}

		public void IncreaseSkillCounter(int increaseAmount, bool isEnemy)
		{
			if (skillCounterView != null)
			{
				skillCounterView.IncreaseCounter(increaseAmount, !isEnemy);
			}
		}

		private void UpdateSkillCounter(int maxSkillCounter, int skillCooldown)
		{
			if ((bool)skillCounterView)
			{
				skillCounterView.UpdateView(maxSkillCounter, skillCooldown);
			}
		}

		public void ClearData()
		{
			if ((bool)skillCounterView)
			{
				skillCounterView.ClearData();
			}
			hpView.ClearData();
		}
	}
}
