/*
 * Stateless helpers for battle visuals. They build VFX names from skill data, load and instantiate
 * battle prefabs from Resources, and connect sound-effect playback to a prefab's VFXData. They
 * also provide small coroutine and math utilities for moving, rotating and destroying objects.
 * Both prefab loaders return null when a Resources path yields no GameObject.
 */
using UnityEngine;
using System.Collections;
using System;
using BridaFen.Common.Singleton;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Controllers.Audio;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BattleConstants = BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants;

namespace BridaFen.Pulse.App.Battle
{
	public static class BattleAnimationHelpers
	{
		#region Animation Data
		#region Get Vfx Name

		/// <summary>
		/// Builds the name as status, then count, then element, then "vfx", with each present part
		/// followed by an underscore. A grouped CALC_HEAL skill gives "heal_triple_vfx", and a
		/// single DAMAGE_PERCENTAGE_MAX_HP skill gives "damage_percent_single_vfx". Skill types
		/// outside the switch give only "single_vfx" or "triple_vfx". The damage argument is not
		/// read.
		/// </summary>
		public static string GetSkillAttackEffectNameWithData(float damage, IPrimitiveSkill primitiveSkill, BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.Affinity affinity, bool isGroup)
		{
			const string separator = "_";
			string calcEffect    = string.Empty;
			string statusEffect  = string.Empty;
			string elementEffect = string.Empty;

			if (isGroup) {
				calcEffect = "triple";
			} else {
				calcEffect = "single";
			}
			calcEffect += separator;

			switch (primitiveSkill.SkillTypeEnum) {
				case BattleConstants.PrimitiveSkillType.DAMAGE_PERCENTAGE_CUR_HP:
				case BattleConstants.PrimitiveSkillType.DAMAGE_PERCENTAGE_MAX_HP:
					statusEffect = "damage_percent";
					statusEffect += separator;
					break;
				case BattleConstants.PrimitiveSkillType.DAMAGE_ABS:
				case BattleConstants.PrimitiveSkillType.CALC_DAMAGE:
					var statType = primitiveSkill.SkillStatTypeEnum;
					// Any stat other than ATTACK or MAGIC_ATTACK is treated as ATTACK, so a single
					// MAGIC_ATTACK skill starts with "magic_attack_single_".
					switch (statType) {
						case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.ATTACK:
						case BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.MAGIC_ATTACK:
							break;
						default:
							statType = BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType.ATTACK;
							break;
					}

					statusEffect = statType.ToString().ToLower();
					statusEffect += separator;

					// The affinity appears in the name only for DAMAGE_ABS and CALC_DAMAGE skills.
					elementEffect = affinity.ToString().ToLower();
					elementEffect += separator;
					break;
				case BattleConstants.PrimitiveSkillType.CALC_HEAL:
				case BattleConstants.PrimitiveSkillType.HEAL_PERCENTAGE_CUR_HP:
				case BattleConstants.PrimitiveSkillType.HEAL_PERCENTAGE_MAX_HP:
					statusEffect = "heal";
					statusEffect += separator;
					break;
			}
			var calcResult = statusEffect + calcEffect + elementEffect;
			return calcResult + "vfx";
		}

		#endregion

		#region Get Prefabs
		/// <summary>
		/// Resolves the id to a name through AssetPath, loads Battle/Backgrounds/&lt;name&gt;, and
		/// returns an inactive instance, or null when the load finds no GameObject.
		/// </summary>
		public static GameObject GetBackgrounWithId(long backgroundId)
		{
			string backgroundName = AssetPath.GetBattleBackgroundFullId(backgroundId);
			string backgroundPath = string.Format("Battle/Backgrounds/{0}", backgroundName);
			GameObject backgroundGameObject = Resources.Load(backgroundPath) as GameObject;

			GameObject backgroundInstance = null;
			if (backgroundGameObject) {
				// Instantiate background
				backgroundInstance = GameObject.Instantiate(backgroundGameObject) as GameObject;
				backgroundInstance.SetActive(false);
			}
			backgroundGameObject = null;

			return backgroundInstance;
		}

		/// <summary>
        /// Gets the animation prefab instance.
		/// </summary>
		/// <returns>The animation prefab instance.</returns>
		/// <param name="animationIdString">Animation identifier string.</param>
		public static GameObject GetAnimationPrefabInstanceAndSetupAudio(string animationIdString)
		{
			var animationPrefabInstance = GetAnimationPrefabInstance(animationIdString);
			// SetupAudio is called even when the load returned null, and it ignores a null
			// instance.
			SetupAudio(animationPrefabInstance);
			return animationPrefabInstance;
		}

		/// <summary>
		/// Gets the animation prefab instance.
		/// </summary>
		/// <returns>The animation prefab instance.</returns>
		/// <param name="animationIdString">Animation identifier string.</param>
		private static GameObject GetAnimationPrefabInstance(string animationIdString)
		{
			// The id string is used directly as a Resources path under Battle/. Unlike a
			// background, the returned instance stays active.
			string animationPath = string.Format("Battle/{0}", animationIdString);
			var animationPrefab = Resources.Load(animationPath) as GameObject;
			GameObject newAnimation = null;
			if (animationPrefab) {
				newAnimation = GameObject.Instantiate(animationPrefab) as GameObject;
			}
			animationPrefab = null;

			return newAnimation;
		}

		/// <summary>
		/// Sets up the audio.
		/// </summary>
		/// <param name="objectInstance">Object instance.</param>
		public static void SetupAudio(GameObject objectInstance)
		{
			// Audio is set up only when the object has a VFXData with a non-empty
			// AudioTriggerName. Enum.Parse is case-sensitive here, and a name that matches no
			// AudioTrigger throws ArgumentException, which is caught so the object simply gets no
			// sound.
			if (objectInstance) {
				var vfxData = objectInstance.GetComponent<VFXData>();
				if (vfxData && !string.IsNullOrEmpty(vfxData.AudioTriggerName)) {
					try {
						var audioTigger = (AudioTrigger)Enum.Parse(typeof(AudioTrigger),
						                      vfxData.AudioTriggerName);

						// The clip is registered with the audio cache before the PlaySfx
						// component, added if missing, is given the trigger.
						AudioCacheManager.instance.RegisterSingleAudioClip(audioTigger);

						var playSfx = objectInstance.GetOrAddComponent<PlaySfx>();
						playSfx.sfxAudioTrigger = audioTigger;
					} catch (ArgumentException) {
					}
				}
			}
		}
		#endregion
		#endregion

		#region Helpers
		public static bool HasRotation(BattleParticleHandler handler)
		{
			return handler.rotationAxis == RotationAxis.NONE ? false : true;
		}

		public static bool IsGroupAttackEffect(BattleParticleHandler handler)
		{
			// A null handler counts as not a group effect; otherwise it is a group effect when its
			// target is the target group or the attacker group.
			if (handler != null) {
				if (handler.to == BattleParticleHandler.Parent.TargetGroup ||
					handler.to == BattleParticleHandler.Parent.AttackerGroup) {
					return true;
				}
			}
			return false;
		}
		#endregion

		#region Helpers
		public static IEnumerator MoveObjectWorldPos(GameObject obj, Vector3 worldPos, float duration)
		{
			// Only move and set pos
			if (duration <= 0f) {
				// A zero or negative duration snaps the object to the target at once, which also
				// keeps the division below from using zero.
				obj.transform.position = worldPos;
				yield break;
			}

			// Need to move and set pos
			Vector3 startPosition = obj.transform.position;
			float timeElapsed = 0.0f;

			while (timeElapsed < duration) {
				timeElapsed += Time.deltaTime;
				// On the last frame the fraction can pass 1, but Vector3.Lerp clamps it, so the
				// object stops exactly on worldPos. With a duration of 0.5 and 0.2 s frames, the
				// fractions are 0.4, 0.8, then 1.2 clamped to 1.
				obj.transform.position = Vector3.Lerp(startPosition, worldPos, timeElapsed / duration);
				yield return null;
			}
		}

		/// <summary>
		/// Gives the Y angle in degrees from orig toward target on the XZ plane, measured from +Z
		/// toward +X. A target straight along +Z gives 90 - 90 = 0, and one along +X gives 90 - 0 =
		/// 90. The Y components are ignored.
		/// </summary>
		public static float CalculateYRotation(Vector3 orig, Vector3 target)
		{
			float dz = target.z - orig.z;
			float dx = target.x - orig.x;
			return 90 - Mathf.Atan2(dz, dx) * Mathf.Rad2Deg;
		}

		public static IEnumerator WaitAndDestroy(GameObject obj, float wait)
		{
			yield return new WaitForSeconds(wait);
			GameObject.Destroy(obj);
		}

		/// <summary>
		/// Compares references with == on the interface type and returns the first unit whose
		/// battle character is the given one, or null.
		/// </summary>
		public static IBattleUnit GetBattleUnitAssignedTo(IBattleUnit[] team, IGamerBattleCharacter battleCharacter)
		{
			foreach (var battleUnit in team) {
				if (battleUnit.GetBattleCharacter() == battleCharacter) {
					return battleUnit;
				}
			}
			return null;
		}

		public static string GetSkillCutInSpecialEffectNameWithAffinity(BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.Affinity skillAffinity)
		{
			// The whole string is lowercased, including the affinity's enum name.
			return string.Format("spell_max_level_{0}", skillAffinity).ToLower();
		}

		public static string GetRGBHexCodeFromColor(Color c)
		{
			// Each channel is scaled from 0..1 to 0..255 and truncated rather than rounded, so r =
			// 0.5 gives 127, which is 7F. Alpha is left out.
			return string.Format("#{0:X2}{1:X2}{2:X2}", (byte)(c.r * 255), (byte)(c.g * 255), (byte)(c.b * 255));
		}
#endregion

	}
}
