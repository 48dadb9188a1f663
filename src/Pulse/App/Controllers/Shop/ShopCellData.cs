/*
 * Plain data for one shop scroller cell: its type string, its payload, its size and its click
 * callback.
 */
using System;
using UnityEngine;
using EnhancedUI.EnhancedScroller;

namespace BridaFen.Pulse.App.Controllers.Shop {
	public class ShopCellData  {
		
		public string ItemType { get; set;  }

		public object Data { get; set;  }

		public Vector2 Size{ get; set;  }

		public Action<EnhancedScrollerCellView> OnClick;
	}
}
