/*
 * A condition with no overrides, so it reports type None and is never met.
 */
using BridaFen.Pulse.Domain.TutorialModule.Enums;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Conditions
{
	public class DefaultConditionController : BaseTutorialConditionController
	{
	}
}
