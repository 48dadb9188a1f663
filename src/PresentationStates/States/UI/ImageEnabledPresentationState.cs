/*
 * Component-enabled state specialised to UI Image components.
 */
namespace BridaFen.PresentationStates.States.UI
{
	public class ImageEnabledPresentationState : ComponentEnabledPresentationState<UnityEngine.UI.Image> {}
}
