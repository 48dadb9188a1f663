using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.DataModel;

namespace Pulse.Test
{
	/// <summary>
	/// Scene controller with no behaviour of its own.
	/// </summary>
	public class PopupTestSceneController: BaseSceneController
	{
	}
}
