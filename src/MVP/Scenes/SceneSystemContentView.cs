using UnityEngine;

namespace BridaFen.MVP.Scenes
{
	/// <summary>
	/// Prepares the content of each scene the scene system loads. With ChangeCanvasCameraOnLoad
	/// set, every canvas of the scene renders through the main camera.
	/// </summary>
	public static class SceneSystemContentView
	{
		public static bool ChangeCanvasCameraOnLoad = true;

		public static void PrepareLoadedScene(GameObject root)
		{
			if (!ChangeCanvasCameraOnLoad || Camera.main == null)
				return;

			Canvas[] canvases = root.GetComponentsInChildren<Canvas>(true);

			for (int i = 0; i < canvases.Length; i++)
				canvases[i].worldCamera = Camera.main;
		}
	}
}
