/*
 * Tutorial action component that adds nothing and keeps all the base defaults.
 */
using UnityEngine;
using UnityEngine.Events;
using BridaFen.Pulse.Domain.TutorialModule.Enums;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions
{
	public class DefaultActionController : BaseTutorialActionController
	{
	}
}
