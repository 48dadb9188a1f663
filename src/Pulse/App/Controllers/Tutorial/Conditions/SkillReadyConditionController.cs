/*
 * A reference-object condition met while an object tagged "active_skill_button" exists and has not
 * been destroyed. It also stores a card id parsed from Param.
 */
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	/// <summary>
	/// The base class's accept-all predicate is not overridden, so any object with the tag
	/// satisfies the condition.
	/// </summary>
	public class SkillReadyConditionController : BaseReferenceObjectConditionController
	{
		[SerializeField]
		private long cardId;
		
		public override TutorialConditionType Type => TutorialConditionType.SkillReady;
		
		public override string Param
		{
			get => cardId.ToString();
			// Empty or malformed text sets cardId to 0.
			set => long.TryParse(value, out cardId);
		}
		
		protected override string referenceTag => "active_skill_button";
	}
}
