/*
 * Fixes the generic carousel's item type to CarouselItemView, giving a non-generic class to
 * reference.
 */
namespace BridaFen.Pulse.Presentation.Views
{
    public class CarouselView2 : CarouselView2<CarouselItemView>
    {
        
    }
}
