/*
 * Runs a skill cut-in: a fill image opens, text shows the skill's name and level, and a supplied
 * animation handler plays in between. PlaySkillCutInAnimation sets the labels, activates the
 * object, plays the activation sound and starts the fill toward 1 without waiting. It then runs
 * the handler's coroutine when one is given, tweens the fill back to 0 and waits for that tween.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;
using DG.Tweening;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;


namespace BridaFen.Pulse.App.Battle
{
	public class SkillCutInEffectController : MonoBehaviour{

		#region Components
		[SerializeField]
		Image skillCutInParentImage;
		[SerializeField]
		Text skillTextLabel;
		[SerializeField]
		Text skillLevelLabel;
		#endregion

		#region Inspector Variables

		[SerializeField]
		Color intermediateLevelValueColor;
		[SerializeField]
		Color maxLevelValueColor;

		public float fadeInTime = 0.5f;
		public float fadeOutTime = 0.5f;

		public float showOffDuration = 1.0f;

		#endregion

		#region UnityMethods

		protected void Awake()
		{
			gameObject.SetActive(false);

			if(skillCutInParentImage)
			{
				// The fill starts empty so the cut-in opens from nothing.
				skillCutInParentImage.fillAmount = 0.0f;
			}
		}

		#endregion

		#region Public Methods

		public System.Collections.IEnumerator PlaySkillCutInAnimation(
			BaseAnimationHandler baseAnimationHandler, Int64 cutInId, IActiveSkill activeSkill,
			int currentSkillLevel, int maxSkillLevel, ILocalizationService localizationService){

			//Set up text.
			SetupTextLabels(activeSkill, currentSkillLevel, maxSkillLevel, localizationService);

			skillCutInParentImage.fillAmount = 0.0f;

			gameObject.SetActive(true);

			AudioTrigger.Skill_activation.PlaySfx();

			//Animate fill.
			DOTween.To(()=>skillCutInParentImage.fillAmount, x=> skillCutInParentImage.fillAmount = x, 1.0f, 0.5f);

			if(baseAnimationHandler != null)
				yield return StartCoroutine(baseAnimationHandler.ExecuteAnimationLogic(null));

			var tweener = DOTween.To(()=>skillCutInParentImage.fillAmount, x=> skillCutInParentImage.fillAmount = x, 0.0f, 0.5f);
			yield return tweener.WaitForCompletion();
		}

		#endregion

		#region Private Methods

		void SetupTextLabels(IActiveSkill activeSkill, int currentSkillLevel, int maxSkillLevel, ILocalizationService localizationService)
		{
			if(skillTextLabel)
			{
				skillTextLabel.text = activeSkill.LocalizedName;
			}

			// The placeholder takes {0} as the colored current level and {1} as the shown maximum.
			var placeholderText = localizationService.GetStringForKey("loc_spell_cut_in_level");

			// The max color is used only when the levels are equal: 5 of 5 uses
			// maxLevelValueColor, while 3 of 5 uses intermediateLevelValueColor.
			var valueColor = currentSkillLevel == maxSkillLevel ? 
				maxLevelValueColor : intermediateLevelValueColor;
			var hexColor = BattleAnimationHelpers.GetRGBHexCodeFromColor(valueColor);

			// The shown maximum never falls below the current level: a current level of 6 with a
			// max of 5 shows 6 as the maximum.
			var maxLevel = currentSkillLevel > maxSkillLevel ? currentSkillLevel : maxSkillLevel;

			var coloredCurrentLevelText = String.Format("<color={0}>{1}</color>", hexColor, currentSkillLevel);

			var skillLevelText = String.Format(placeholderText, coloredCurrentLevelText, maxLevel);

			if(skillLevelLabel != null)
			{
				skillLevelLabel.text = skillLevelText;
			}

		}

		#endregion

	}

}
