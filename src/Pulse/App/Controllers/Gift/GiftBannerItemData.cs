/*
 * Holds one scroller row: the gift, the cell identifier of its prefab and its cell size.
 */
using UnityEngine;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;

namespace BridaFen.Pulse.App.Controllers.Gift
{
	public class GiftBannerItemData
	{
		public IGamerGift GamerGift { get; set; }
        public string ItemType { get; set; }
        public Vector2 Size { get; set; }
	}
}
