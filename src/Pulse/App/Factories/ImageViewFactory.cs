/*
 * Declares a factory for ImageView objects that adds nothing to GameObjectFactory.
 */
using BridaFen.Pulse.Presentation.Views.Utils;
using Zenject;

namespace BridaFen.Pulse.App.Factories
{
	public class ImageViewFactory : GameObjectFactory<ImageView>
	{
	}
}
