/*
 * Holds a single buff icon and the key it answers to. The key is the buff type's enum name passed
 * through EffectKeyWithSuffix with the negative flag, and BattleUnitBuffEffectsView uses it to
 * find this icon.
 */
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
	public class BattleIndividualBuffEffectView : MonoBehaviour
	{
		[SerializeField]
		private BattleConstants.BuffEffectType buffEffectKey;

		[SerializeField]
		private bool isExplicitNegative;

		[SerializeField]
		private GameObject buffObject;

		public string BuffEffectViewKey => BattleConstants.EffectKeyWithSuffix(buffEffectKey.ToString(), isExplicitNegative);

		public void SetViewState(bool state)
		{
			if (buffObject != null)
			{
				buffObject.gameObject.SetActive(state);
			}
		}
	}
}
