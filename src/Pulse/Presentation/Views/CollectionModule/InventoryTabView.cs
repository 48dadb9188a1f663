/*
 * Shows an inventory count as "total/capacity"; for example, 12 and 50 give "12/50".
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.CollectionModule
{
	public class InventoryTabView : MonoBehaviour
	{
		[SerializeField]
		protected Text cardsCount;

		public void UpdateItemCount(int total, int capacity)
		{
			if (this.cardsCount.gameObject != null)
			{
				this.cardsCount.text = string.Format("{0}/{1}", total, capacity);
			}
		}
	}
}
