/*
 * Shows fusion progress as a ratio, shifting both values up by one so zero-based fusion levels
 * read from 1, e.g. fusion 0 of max 4 becomes 1 of 5.
 */
using BridaFen.Pulse.App.Controllers.Common;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
	public class CardFusionView : MonoBehaviour
	{
		[SerializeField]
		private RatioController fusionRatioController;

		public void UpdateView(int currentFusion, int maxFusion)
		{
			SetFusionText(currentFusion + 1, maxFusion + 1);
		}

		private void SetFusionText(int currentFusion, int maxFusion)
		{
			if ((bool)fusionRatioController)
			{
				fusionRatioController.SetRatio(currentFusion, maxFusion);
			}
		}
	}
}
