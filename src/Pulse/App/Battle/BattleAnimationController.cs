/*
 * Turns battle actions into coroutine-driven animations on the battle board. Initialize must run
 * first: it takes the BattleController from its data object and maps the action names "atk",
 * "skill" and "buff" to handler coroutines. ProcessBattleAction moves the camera to the attacker,
 * if there is one, and then runs the matching handler. Each handler asks BattleAnimationService
 * for a list of effect animation data and passes it to PlayAnimationSequence, which splits the
 * list by effect group and plays each group either in parallel or one item after another.
 * PlayIndividualAnimation runs the animation handlers for one item and then brings the defender's
 * buffs in line with the effect.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
	/// <summary>
	/// Every coroutine here is started through this component's StartCoroutine, so Unity stops them
	/// if the component's GameObject is disabled or destroyed.
	/// </summary>
	public class BattleAnimationController : MonoBehaviour, IBattleAnimationController
	{

		#region Members

		/// <summary>
		/// Gives access to units, the camera, services and animation handlers. It is set only by
		/// Initialize, so every other method depends on Initialize having run.
		/// </summary>
		private BattleController battleController;

		// Action handlers
		private Dictionary<string, System.Func<IBattleUnit, IBattleAction, IEnumerator>> battleActionHandlers;

		#endregion


		#region Public
			   
		/// <summary>
		/// Lookups use the dictionary's default string comparer, so IBattleAction.Action must match
		/// these keys exactly, case included.
		/// </summary>
		public void Initialize(object dataObject)
		{
			battleController = dataObject.TryCast<BattleController>();

			// Initialize Battle action handlers
			battleActionHandlers = new Dictionary<string, System.Func<IBattleUnit, IBattleAction, IEnumerator>>
			{
				{ "atk",   HandleAttackBattleAction },
				{ "skill", HandleSkillBattleAction  },
				{ "buff",  HandleBuffBattleAction   },
			};
		}
			
		public IEnumerator ProcessBattleAction(IBattleAction battleAction)
		{
			// An action name with no handler ends the coroutine before the camera moves, so
			// nothing plays for it.
			if (!battleActionHandlers.ContainsKey(battleAction.Action)) {
				yield break;
			}

			// Stays null when the action has no attacker, and the handler then receives a null
			// actor.
			IBattleUnit actor = null;
			if (battleAction.HasAttacker) {
				actor = battleController.GetBattleUnitByTeamAndBattleCharacterId(battleAction.Team, battleAction.Attacker);
				var cameraData    = battleController.CurrentBoardController.BoardCameraSlot;
				var actorPosition = actor.IndexInBoard;
				var actorTeam     = (int)actor.Team;

				// The camera target is the actor's board index and its team cast to int, inside
				// the current board's camera slot; this call happens before the handler starts.
				battleController.GetBattleCameraController().MoveCameraToSlotPosition(cameraData, actorPosition, actorTeam);
			}

			var battleActionHandler = battleActionHandlers[battleAction.Action];
			// The coroutine waits on the nested one, so a caller yielding on ProcessBattleAction
			// resumes only after the whole handler animation is done.
			yield return StartCoroutine(battleActionHandler(actor, battleAction));
		}

		public IEnumerator PlayAnimationSequence(IBattleUnit actor, List<IEffectAnimationData> effectAnimationData)
		{
			// GroupBy keeps groups in the order their keys first appear and keeps list order
			// inside each group. For example, keys [-1, 2, 2, -1] give two groups: key -1 holding
			// items 0 and 3, then key 2 holding items 1 and 2.
			var effectAnimationDataGrouped = effectAnimationData.GroupBy((x) => {
				return x.BattleActionEffectGroup;
			});

			foreach (var effectAnimationGroup in effectAnimationDataGrouped) {
				// Key -1 marks ungrouped effects, which play one after another; any other key
				// plays its items together.
				bool isGroup = effectAnimationGroup.Key == -1 ? false : true;

				// Handle grouped animations, if needed
				yield return StartCoroutine(
					PlayAnimationSequenceInternal(actor, effectAnimationGroup.ToList(), isGroup)
				);
			}
		}


		private IEnumerator PlayAnimationSequenceInternal(IBattleUnit actor,
		                                                  List<IEffectAnimationData> effectAnimationData,
		                                                  bool isGroup)
		{
			if (isGroup) {
				// All the coroutines are started first and then awaited in turn, so the group ends
				// when its slowest item ends.
				var activeCoroutines = new List<Coroutine>();
				foreach (var data in effectAnimationData) {
					var coroutine = StartCoroutine(PlayIndividualAnimation(actor, data));
					activeCoroutines.Add(coroutine);
				}

				foreach (var coroutine in activeCoroutines) {
					yield return coroutine;
				}
			} else {
				foreach (var data in effectAnimationData) {
					// Without grouping, each item finishes before the next one starts.
					yield return StartCoroutine(PlayIndividualAnimation(actor, data));
				}
			}
		}


		/// <summary>
		/// The defender stays null unless the data carries an action effect that names a defender.
		/// Animation handlers still run with a null defender, and the buff update afterwards runs
		/// only for a named defender that is not dead.
		/// </summary>
		public IEnumerator PlayIndividualAnimation(IBattleUnit actor, IEffectAnimationData effectAnimationData)
		{
			IBattleUnit defendertUnit = null;

			// If there is a battle action defender then get its unit
			bool dataContainsBattleActionEffect = effectAnimationData.ContainsBattleActionEffect;
			if (dataContainsBattleActionEffect && effectAnimationData.BattleActionEffect.HasDefender) {
				defendertUnit = battleController.GetBattleUnitByTeamAndBattleCharacterId(
					effectAnimationData.BattleActionEffect.Team,
					effectAnimationData.BattleActionEffect.Defender
				);
			}

			// Do the main animation
			if (effectAnimationData != null) {
				// Visual effects play in array order, and each one overwrites the data's
				// AnimationId before its handler is created.
				for (var i = 0; i < effectAnimationData.BattleVisualEffects.Length; ++i) {
					var currentBattleVisualEffect = effectAnimationData.BattleVisualEffects[i];

					// Null entries in the array are skipped.
					if (currentBattleVisualEffect == null) {
						continue;
					}

					// Update default animation ID
					effectAnimationData.AnimationId = currentBattleVisualEffect.AnimationId;

					BaseAnimationHandler animationHandler = null;
					// A HandlerId of 0 falls back to handler 1; any other id is passed through
					// unchanged.
					if (currentBattleVisualEffect.HandlerId == 0) {
						animationHandler = CreateAnimationHandler(1, actor, effectAnimationData);
					} else {
						animationHandler = CreateAnimationHandler(currentBattleVisualEffect.HandlerId, actor, effectAnimationData);
					}

					// Execute particle animation.
					if (animationHandler != null) {
						// Each handler's animation finishes before the next visual effect starts.
						yield return StartCoroutine(animationHandler.ExecuteAnimationLogic(defendertUnit));
					}

					animationHandler = null;
				}
			}

			// Update buff statuses
			if (dataContainsBattleActionEffect && effectAnimationData.BattleActionEffect.HasDefender) {
				// Removals run before UpdateBuffs, so flags that the new data switches off are
				// dropped before the new buff map is applied.
				if (!defendertUnit.IsDead) {
					UpdateRemovedBuffsSequence(defendertUnit, effectAnimationData.BattleActionEffect.Buffs);
					PlayUpdateBuffsSequence(defendertUnit, effectAnimationData.BattleActionEffect.Buffs);
				}
			}
		}


		/// <summary>
		/// Hands the whole buff map to the unit, and does nothing when either the map or the unit
		/// is null.
		/// </summary>
		private void PlayUpdateBuffsSequence(IBattleUnit target, Dictionary<string, IGamerBattleBuffEffect[]> battleBuffEffects)
		{
			if (battleBuffEffects != null && target != null) {
				// Add positive and negative buffs
				target.UpdateBuffs(battleBuffEffects);
			}
		}

		/// <summary>
		/// Compares the unit's current buffs with the buff data that BattleService derives from the
		/// incoming map. A key with no derived data is removed completely. Otherwise, each positive
		/// or negative flag that is active now but inactive in the new data is removed on its own.
		/// For example, if the current buff has both flags active and the new data has only the
		/// negative one, only the positive part is removed.
		/// </summary>
		private void UpdateRemovedBuffsSequence(IBattleUnit target, Dictionary<string, IGamerBattleBuffEffect[]> battleBuffEffects)
		{
			if (battleBuffEffects != null && target != null) {
				// Get current buffs
				string[]                         buffsToBeUpdatedKeysAsArray = battleBuffEffects.Keys.ToArray<string>();
				Dictionary<string, IBuffEffectData> currentBuffs                = target.CurrentBuffs;
				// Only keys from the incoming map are checked, so buffs the unit holds that are
				// absent from the map are left untouched.
				Dictionary<string, IBuffEffectData> buffsToUpdate               = battleController.BattleService.GetBuffEffectData(battleBuffEffects);
				string keyBuff = string.Empty;

				IBuffEffectData currentBuff = null;
				IBuffEffectData buffToUpdate    = null;
				for (int i = 0; i < buffsToBeUpdatedKeysAsArray.Length; ++i) {
					keyBuff = buffsToBeUpdatedKeysAsArray[i];
					if (!buffsToUpdate.TryGetValue(keyBuff, out buffToUpdate))	{
						target.RemoveBuffComplete(keyBuff);
					} else if (currentBuffs != null && currentBuffs.TryGetValue(keyBuff, out currentBuff)) {
						if (currentBuff.IsPositiveActive && !buffToUpdate.IsPositiveActive) {
							target.RemoveBuffWithExplicitNegativeFlag(keyBuff, false);
						}

						if (currentBuff.IsNegativeActive && !buffToUpdate.IsNegativeActive) {
							target.RemoveBuffWithExplicitNegativeFlag(keyBuff, true);
						}
					}
				}
			}
		}
			   
		/// <summary>
		/// Uses the VFX from BattleAnimationService when it reports one available; otherwise it
		/// loads the prefab from Resources and sets up its audio. A VFXController on the object
		/// receives the animation and localization services. The result is null when neither source
		/// produces an object.
		/// </summary>
		public GameObject GetVFXWithName(string vfxName)
		{
			GameObject vfx = null;

			if (battleController.BattleAnimationService.IsVFXObjectAvailable(vfxName)) {
				vfx = battleController.BattleAnimationService.GetVFXObjectWithName(vfxName) as GameObject;
			} else {
				vfx = BattleAnimationHelpers.GetAnimationPrefabInstanceAndSetupAudio(vfxName);
			}

			if (vfx != null) {
                VFXController vfxController = vfx.GetComponent<VFXController>();
                
                if (vfxController != null) {
                    vfxController.InjectBattleAnimationService(battleController.BattleAnimationService);
                    vfxController.InjectLocalizationService(battleController.LocalizationService);
                }

			    // The object is returned inactive, so callers must activate it when it should
			    // appear.
			    vfx.SetActive(false);
			}

			return vfx;
		}


		#endregion

		#region HandleBattleAction

		public IEnumerator HandleAttackBattleAction(IBattleUnit actor, IBattleAction battleAction)
		{
			var actionEffectAnimationData = battleController.BattleAnimationService.GetAnimationEffectDataList(battleAction);
			yield return StartCoroutine(PlayAnimationSequence(actor, actionEffectAnimationData));
		}

		public IEnumerator HandleSkillBattleAction(IBattleUnit actor, IBattleAction battleAction)
		{
			// A skill id with no master data entry ends the handler without playing any animation
			// at all.
			var skill = battleController.DataModelService.GetMasterDataModelEntryById<IActiveSkill>(battleAction.SkillId);
			if (skill == null) {
				yield break;
			}

			// Team None is the team used to look up the cut-in controller when there is no actor.
			var teamType = BattleConstants.Team.None;
			if (actor != null) {
				teamType = actor.Team;
			}

			// Get if the skill failed before knowing the team character
			var hasSkillFailed = battleAction.HasFailed;

			// A failed skill skips the pre-cast, cut-in, after-cast and level-up animations, but
			// its effect animation list still plays.
			if (!hasSkillFailed) {
				yield return StartCoroutine(actor.PlayPreSkillCastedAnimation());
				// Load cutin controller again for each character.
				var skillCutInController = battleController.GetSkillCutInEffectController(teamType);
				// When no cut-in controller is returned for the team, the cut-in is skipped and
				// the effect animations still play.
				if (skillCutInController) {
					// Launch cutin animation.
					var effectAnimationData = new EffectAnimationDataSkillCutIn(
						skill.CutInId,
						actor.AffinityEnum,
						actor.GetBattleCharacter().SkillLevel,
						5
					);

					// The skill's CutInId is used both as the animation handler id and as the
					// cut-in id.
					var skillCutInAnimationHandler = CreateAnimationHandler(skill.CutInId, actor, effectAnimationData);

					// Receive localization service, in order to be able to check what language the user has selected and properly localize the skill description
					yield return StartCoroutine(skillCutInController.PlaySkillCutInAnimation(
							skillCutInAnimationHandler,
							skill.CutInId,
							skill,
							actor.GetBattleCharacter().SkillLevel,
							5,
						    battleController.LocalizationService
					));

					skillCutInAnimationHandler = null;
				}
			}

			var animationDataList = battleController.BattleAnimationService.GetAnimationEffectDataList(battleAction);
			yield return StartCoroutine(PlayAnimationSequence(actor, animationDataList));

			if (!hasSkillFailed) {
				yield return StartCoroutine(actor.PlayAfterSkillCastedAnimation());

				// Play skill level up animation, after the skill effect
				if (battleAction.SkillLevelUp) {
					// Shows the next skill level, which is the character's current SkillLevel plus
					// one (3 becomes 4). The constant 5 is passed alongside it, the same value the
					// cut-in receives.
					var skillLevelUpController = battleController.GetSkillLevelUpController() as SkillLevelUpController;
					var gamerBattleCharacter   = actor.GetBattleCharacter();

					int incrementedSkillLevel = 0;
					// When there is no battle character, SetupData is skipped and PlayAnimation
					// runs with whatever data the controller already holds.
					if (gamerBattleCharacter != null) {
						incrementedSkillLevel = gamerBattleCharacter.SkillLevel + 1;
						skillLevelUpController.SetupData(incrementedSkillLevel, 5, battleAction.ActiveSkill.SkillStrategyEnum);
					}

					yield return StartCoroutine(skillLevelUpController.PlayAnimation());
				}
			}
		}

		public IEnumerator HandleBuffBattleAction(IBattleUnit actor, IBattleAction battleAction)
		{
			List<IEffectAnimationData> actionEffectAnimationDataList = battleController.BattleAnimationService.GetAnimationEffectDataList(battleAction);
			yield return StartCoroutine(PlayAnimationSequence(actor, actionEffectAnimationDataList));
		}
		#endregion

		#region PostBattleEffects

		/// <summary>
		/// Each post-battle effect plays fully before the next one begins, and none of them
		/// receives a callback.
		/// </summary>
		public IEnumerator ProcessPostBattleEffects(IBattlePostBattleEffect[] postBattleEffects)
		{
			foreach (var postEffect in postBattleEffects) {
				yield return StartCoroutine(ProcessSinglePostBattleEffect(postEffect, null));
			}
		}

		/// <summary>
		/// Plays the effect's action effects as an action without an actor plays them.
		/// </summary>
		public IEnumerator ProcessSinglePostBattleEffect(IBattlePostBattleEffect postEffect, System.Action callback)
		{
			// Wrapping the effects in a new BattleAction lets the usual animation-data lookup
			// serve them. The callback runs only after the whole sequence has finished.
			var animationDataList = battleController.BattleAnimationService.GetAnimationEffectDataList(new BattleAction { Effects = postEffect.Effects });
			yield return StartCoroutine(PlayAnimationSequence(null, animationDataList));
			if (callback != null) {
				callback();
			}
		}
		#endregion

		/// <summary>
		/// Delegates to AnimationHandlerController; callers check the result for null.
		/// </summary>
		private BaseAnimationHandler CreateAnimationHandler(long handlerId, object actor, IEffectAnimationData effectAnimationData)
		{
			return battleController.AnimationHandlerController.GetAnimationHandler(handlerId, actor, effectAnimationData);
		}
	}
}
