/*
 * A tutorial condition met when the scene system's current scene equals the configured scene name.
 */
using BridaFen.MVP.Scenes;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	public class SpecificSceneConditionController : BaseTutorialConditionController
	{
		[SerializeField]
		string sceneName;
		
		public override TutorialConditionType Type => TutorialConditionType.SpecificScene;

		public override string Param {
			get => sceneName;
			set => sceneName = value;
		}

		public override bool ConditionMet {
			get {
				var currentScene = SceneSystemController.instance.CurrentScene;
				// Comparison uses ==. For strings this is an exact, case-sensitive match.
				return currentScene == sceneName; 
			}
		}
	}
}
