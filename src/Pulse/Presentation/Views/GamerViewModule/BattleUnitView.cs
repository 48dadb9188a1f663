/*
 * Controls how one battle unit is placed and drawn: the selection highlight, prompt glow, surge
 * and dodge effects, affinity advantage effects, and which anchor holds its content. SetModeState
 * moves the content under the regular, initiative or blitz anchor, takes that anchor's sorting
 * order and turns the other special anchors off. SetOverlayState instead lifts the canvas into the
 * overlay layer and back. Awake puts the unit in its neutral state: not selected, effects off, and
 * only the regular anchor left active.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Presentation.Views.BattleModule;
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
	public class BattleUnitView : MonoBehaviour
	{
		[SerializeField]
		private GameObject selectedHighlight;

		[SerializeField]
		private AffinityAdvantageView affinityAdvantageView;

		[SerializeField]
		private GameObject promptGlow;

		[SerializeField]
		private GameObject surgeVFXParticles;

		[SerializeField]
		private GameObject dodgeVFXParticles;

		[SerializeField]
		private Transform blitzVFXParticles;

		[SerializeField]
		private Transform contentTransform;

		[SerializeField]
		private Transform enemyBlitzArrowsTransform;

		[SerializeField]
		private Transform playerBlitzArrowsTransform;

		[SerializeField]
		private UnitAnchorController regularAnchor;

		[SerializeField]
		private UnitAnchorController blitzAnchor;

		[SerializeField]
		private UnitAnchorController initiativeAnchor;

		[SerializeField]
		private Canvas mainCanvas;

		[SerializeField]
		private int regularOrderInLayer;

		/// <summary>
		/// Sorting order used while the overlay is on; regularOrderInLayer applies whenever sorting
		/// override is off.
		/// </summary>
		[SerializeField]
		private int overlayOrderInLayer = 15;

		private void Awake()
		{
			Select(selected: false);
			SetPromptGlowState(state: false);
			SetSurgeVFXState(state: false);
			SetDodgeVFXState(state: false);
			DisableAllSpecialAnchorsExceptCurrent(regularAnchor);
		}

		public void PlayAffinityAdvantageEffect(CharacterConstants.AffinityAdvantage affinityAdvantage, CharacterConstants.Affinity characterAffinity)
		{
			if ((bool)affinityAdvantageView)
			{
				affinityAdvantageView.PlayAffinityAdvantageEffect(affinityAdvantage, characterAffinity);
			}
		}

		public void ClearAffinityAdvantageEffect()
		{
			if ((bool)affinityAdvantageView)
			{
				affinityAdvantageView.ClearEffects();
			}
		}

		public void UpdateView(bool enabled, ICharacterProfileStats characterStats, bool isLeader)
		{
			base.gameObject.SetActive(enabled);
		}

		public void Select(bool selected)
		{
			selectedHighlight.gameObject.SetActive(selected);
		}

		public void SetPromptGlowState(bool state)
		{
			if ((bool)promptGlow)
			{
				promptGlow.SetActive(state);
			}
		}

		public void SetSurgeVFXState(bool state)
		{
			if (surgeVFXParticles != null)
			{
				surgeVFXParticles.SetActive(state);
			}
		}

		public void SetDodgeVFXState(bool state)
		{
			if (dodgeVFXParticles != null)
			{
				dodgeVFXParticles.SetActive(state);
			}
		}

		public Transform GetContentTransform()
		{
			return contentTransform;
		}

		public Canvas GetMainCanvas()
		{
			return mainCanvas;
		}

		public void SetOverlayState(bool state)
		{
			SetSortingOrderState(state, overlayOrderInLayer);
			// State true gives override sorting with overlayOrderInLayer on OverlayUI, while false
			// drops the override, returns to regularOrderInLayer and uses WorldSpaceUI.
			string sortingLayerName = ((!state) ? "WorldSpaceUI" : "OverlayUI");
			SetSortingLayer(sortingLayerName);
		}

		public void SetModeState(BattleConstants.BattleUnitModeStates newModeState, BattleConstants.Team unitTeamType = BattleConstants.Team.Player)
		{
			// Mode states not listed below fall back to the regular anchor.
			UnitAnchorController unitAnchorController = regularAnchor;
			BattleConstants.BattleUnitModeStates battleUnitModeStates = newModeState;
			switch (battleUnitModeStates)
			{
			case BattleConstants.BattleUnitModeStates.Default:
				unitAnchorController = regularAnchor;
				break;
			case BattleConstants.BattleUnitModeStates.Initiative:
				unitAnchorController = initiativeAnchor;
				break;
			case BattleConstants.BattleUnitModeStates.Blitz:
				unitAnchorController = blitzAnchor;
				// Blitz also moves the blitz effect under the arrows for the given team, and the
				// team defaults to the player side when none is passed.
				SetBlitzVFXParentWithTeam(unitTeamType);
				break;
			}
			if (!(unitAnchorController == null))
			{
				SetParentAndActivate(unitAnchorController);
				// This resets any overlay layer, so a mode change ends an earlier
				// SetOverlayState(true) for the layer while the anchor's order takes over sorting.
				SetSortingLayer("WorldSpaceUI");
				DisableAllSpecialAnchorsExceptCurrent(unitAnchorController);
			}
		}

		public void SetSortingLayer(string sortingLayerName)
		{
			if (mainCanvas != null)
			{
				mainCanvas.sortingLayerName = sortingLayerName;
			}
		}

		private void SetBlitzVFXParentWithTeam(BattleConstants.Team team)
		{
			Transform transform = GetBlitzArrowsTransformWithTeamType(team);
			// A team other than Enemy or Player yields no target, leaving the blitz effect under
			// its current parent.
			if (blitzVFXParticles != null && transform != null)
			{
				blitzVFXParticles.SetParent(transform, worldPositionStays: false);
			}
		}

		private Transform GetBlitzArrowsTransformWithTeamType(BattleConstants.Team team)
		{
			return team switch
			{
				BattleConstants.Team.Enemy => enemyBlitzArrowsTransform, 
				BattleConstants.Team.Player => playerBlitzArrowsTransform, 
				_ => null, 
			};
		}

		private void SetParentAndActivate(UnitAnchorController parentAnchor)
		{
			// With worldPositionStays false the content keeps its local offset, so it snaps to the
			// anchor instead of staying where it was in the world.
			contentTransform.SetParent(parentAnchor.AnchorTransform, worldPositionStays: false);
			SetSortingOrderState(state: true, parentAnchor.OrderInLayer);
			parentAnchor.SetAnchorState(state: true);
		}

		private void SetSortingOrderState(bool state, int candidateSortingOrder)
		{
			int sortingOrder = ((!state) ? regularOrderInLayer : candidateSortingOrder);
			if (mainCanvas != null)
			{
				// Override sorting lets this nested canvas sort on its own order; with state false
				// it follows its parent canvas again and the order reverts to regularOrderInLayer.
				mainCanvas.overrideSorting = state;
				mainCanvas.sortingOrder = sortingOrder;
			}
		}

		private void DisableAllSpecialAnchorsExceptCurrent(UnitAnchorController currentParentAnchor)
		{
			// The regular anchor is never switched off here, only the blitz and initiative anchors
			// that differ from the current one.
			if (blitzAnchor != null && !blitzAnchor.Equals(currentParentAnchor))
			{
				blitzAnchor.SetAnchorState(state: false);
			}
			if (initiativeAnchor != null && !initiativeAnchor.Equals(currentParentAnchor))
			{
				initiativeAnchor.SetAnchorState(state: false);
			}
		}
	}
}
