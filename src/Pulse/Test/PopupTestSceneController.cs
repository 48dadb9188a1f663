/*
 * Scene controller for a popup test scene; it adds nothing to its base.
 */
using BridaFen.MVP.Scenes.Base;

namespace Pulse.Test
{
	public class PopupTestSceneController: BaseSceneController
	{
	}
}
