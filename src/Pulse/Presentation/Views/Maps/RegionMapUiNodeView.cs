/*
 * Holds the references a region's UI node on the map needs: name, difficulty, progress bar, lock
 * state, decor image and button. It also holds the colours for difficulty, in-progress text and
 * the locked state.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Presentation.Views.Common;

using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Maps
{
	using UI = UnityEngine.UI;
	public class RegionMapUiNodeView : CanvasGroupView
	{
		public UI.Text regionNameText;
		public UI.Button regionButton;
		public UI.Text difficultyText;
		public ProgressBarController progressBarController;
		public OnOffState lockState;
		public UI.Image decorImage;
		public Color[] difficultyColors;

		/// <summary>
		/// These defaults copy the shared text colours component by component. Values saved on a
		/// component in the inspector override them.
		/// </summary>
		public Color inProgressTextColor = new Color(
			ConstColors.Text.HighlightedYellowText.r, 
			ConstColors.Text.HighlightedYellowText.g,
			ConstColors.Text.HighlightedYellowText.b, 
			ConstColors.Text.HighlightedYellowText.a);

		public Color lockedColor = new Color(
			ConstColors.Text.LockedGreyText.r,
			ConstColors.Text.LockedGreyText.g,
			ConstColors.Text.LockedGreyText.b,
			ConstColors.Text.LockedGreyText.a);
	}
}
