/*
 * Defines the defaults for tutorial conditions: type None, an empty Param that ignores
 * assignments, and a condition that is never met.
 */
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	public abstract class BaseTutorialConditionController : MonoBehaviour
	{
		public virtual TutorialConditionType Type => TutorialConditionType.None;
		
		public virtual string Param { get => string.Empty; set {} }

		public virtual bool ConditionMet => false;
	}
}
