/*
 * Plays one affinity effect for a battle character by choosing among six effect objects. The
 * choice depends on the advantage (strong or weak) and the character's affinity (earth, fire or
 * water). Awake clears all six, and so does every play, so at most one effect is active at a time.
 * Advantage or affinity values outside the switch cases leave all effects off.
 */
using UnityEngine;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Presentation.Views.BattleModule
{
	public class AffinityAdvantageView : MonoBehaviour
	{
		[SerializeField] GameObject strongAffinityEffectEarth;
		[SerializeField] GameObject strongAffinityEffectFire;
		[SerializeField] GameObject strongAffinityEffectWater;
		[SerializeField] GameObject weakAffinityEffectEarth;
		[SerializeField] GameObject weakAffinityEffectFire;
		[SerializeField] GameObject weakAffinityEffectWater;

		void Awake()
		{
			ClearEffects ();
		}

		public void PlayAffinityAdvantageEffect (
			CharacterConstants.AffinityAdvantage affinityAdvantage,
			CharacterConstants.Affinity characterAffinity)
		{
			// Clearing first removes any effect left over from an earlier call with different
			// values.
			ClearEffects ();
			switch (affinityAdvantage) {
			case CharacterConstants.AffinityAdvantage.STRONG:
				switch (characterAffinity) {
				case CharacterConstants.Affinity.Earth:
					SetGameObjectState (strongAffinityEffectEarth, true);
					break;
				case CharacterConstants.Affinity.Fire:
					SetGameObjectState (strongAffinityEffectFire, true);
					break;
				case CharacterConstants.Affinity.Water:
					SetGameObjectState (strongAffinityEffectWater, true);
					break;
				}
				break;
			case CharacterConstants.AffinityAdvantage.WEAK:
				switch (characterAffinity) {
				case CharacterConstants.Affinity.Earth:
					SetGameObjectState (weakAffinityEffectEarth, true);
					break;
				case CharacterConstants.Affinity.Fire:
					SetGameObjectState (weakAffinityEffectFire, true);
					break;
				case CharacterConstants.Affinity.Water:
					SetGameObjectState (weakAffinityEffectWater, true);
					break;
				}
				break;
			}
		}

		/// <summary>
		/// Unity's object truth test skips effects that are unassigned or destroyed, so missing
		/// links in the prefab do not throw.
		/// </summary>
		private void SetGameObjectState(GameObject gameObject, bool state)
		{
			if (gameObject) {
				gameObject.SetActive (state);
			}
		}

		public void ClearEffects ()
		{
			SetGameObjectState (strongAffinityEffectEarth, false);
			SetGameObjectState (strongAffinityEffectFire, false);
			SetGameObjectState (strongAffinityEffectWater, false);
			SetGameObjectState (weakAffinityEffectEarth, false);
			SetGameObjectState (weakAffinityEffectFire, false);
			SetGameObjectState (weakAffinityEffectWater, false);
		}
	}
}
