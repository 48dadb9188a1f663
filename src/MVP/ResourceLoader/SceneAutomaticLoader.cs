using BridaFen.MVP.ResourceLoader.Messages;

namespace BridaFen.MVP.ResourceLoader
{
	/// <summary>
	/// Loads the scene named by ResourceName through the shared resource loader.
	/// </summary>
	public class SceneAutomaticLoader : BaseAutomaticLoader
	{
		protected override LoadResponse CallLoader()
		{
			return ResourceLoaderController.instance.LoadScene(_resourceName);
		}
	}
}
