/*
 * Toggles a unit's small buff icons by effect key. Awake indexes every assigned icon view by its
 * BuffEffectViewKey and hides it. SetBuffEffectViewState then only switches icons on, handling the
 * positive key and the negative key separately. DisableBuffViewWithKey and DisableAll switch icons
 * off.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
	public class BattleUnitBuffEffectsView : MonoBehaviour
	{
		public List<BattleIndividualBuffEffectView> battleIndividualEffectViews = new List<BattleIndividualBuffEffectView>();

		private Dictionary<string, BattleIndividualBuffEffectView> individualBuffViewsDictionary = new Dictionary<string, BattleIndividualBuffEffectView>();

		private void Awake()
		{
			foreach (BattleIndividualBuffEffectView battleIndividualEffectView in battleIndividualEffectViews)
			{
				if (battleIndividualEffectView != null)
				{
					// Dictionary.Add throws if two icon views in the list produce the same key.
					individualBuffViewsDictionary.Add(battleIndividualEffectView.BuffEffectViewKey, battleIndividualEffectView);
					battleIndividualEffectView.SetViewState(state: false);
				}
			}
		}

		public void DisableBuffViewWithKey(string buffKey, bool isExplicitNegative)
		{
			// This uses the same key rule as BuffEffectViewKey, so keys built here match those
			// indexed in Awake.
			string text = BattleConstants.EffectKeyWithSuffix(buffKey, isExplicitNegative);
			if (individualBuffViewsDictionary.ContainsKey(text))
			{
				individualBuffViewsDictionary[text].SetViewState(state: false);
			}
		}

		public void DisableAll()
		{
			foreach (BattleIndividualBuffEffectView battleIndividualEffectView in battleIndividualEffectViews)
			{
				if (battleIndividualEffectView != null)
				{
					battleIndividualEffectView.SetViewState(state: false);
				}
			}
		}

		public void SetBuffEffectViewState(IBuffEffectData data)
		{
			BattleIndividualBuffEffectView value = null;
			// An inactive side is left as it was, so a side that has ended must be hidden through
			// DisableBuffViewWithKey or DisableAll.
			if (data.IsPositiveActive && individualBuffViewsDictionary.TryGetValue(data.EffectKey, out value))
			{
				value.SetViewState(data.IsPositiveActive);
			}
			if (data.IsNegativeActive && individualBuffViewsDictionary.TryGetValue(data.EffectKeyNegative, out value))
			{
				value.SetViewState(data.IsNegativeActive);
			}
		}
	}
}
