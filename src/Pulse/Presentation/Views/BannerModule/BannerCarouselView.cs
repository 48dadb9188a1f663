/*
 * Carousel of banner items, with no behaviour beyond its base.
 */
using UnityEngine;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Views.BannerModule
{
	public class BannerCarouselView : CarouselView2<BannerItemView>
	{
	}
}
