/*
 * Scroller cell for one puzzle in a list. SetData injects once, then fills the name, the
 * "checked/total" progress, the status color, the featured highlight, the background image and the
 * completion check. It then initializes both badges with the puzzle. ItemClickEvent passes this
 * cell to onItemClickedEvent.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.App.Controllers.NotificationBadges;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Presentation.Views.Utils;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.PuzzleModule
{
	public class PuzzleGridView : EnhancedScrollerCellView
	{
		/// <summary>
		/// Inspector mapping from a puzzle card status to the progress text color.
		/// </summary>
		[Serializable]
		public class PuzzleColors
		{
			[SerializeField]
			public GamerConstants.PuzzleCardsStatus puzzleCardsStatus;

			[SerializeField]
			public Color color;
		}

		[SerializeField]
		private SpriteProxy puzzleImage;

		[SerializeField]
		private GameObject newLabelObject;

		[SerializeField]
		private GameObject highLightObject;

		[SerializeField]
		private GameObject checkObject;

		[SerializeField]
		private Text nameText;

		[SerializeField]
		private Text progressText;

		[SerializeField]
		private NewCardInSinglePuzzleNewBadge newCardBadge;

		[SerializeField]
		private ClaimableSinglePuzzlePrizeAlertBadge newPrizeBadge;

		[SerializeField]
		private List<PuzzleColors> stateColors;

		/// <summary>
		/// Guards the injection so it runs once even when the scroller reuses this cell for other
		/// data.
		/// </summary>
		private bool initialized;

		public Action<PuzzleGridView> onItemClickedEvent;

		public PuzzleItemData PuzzleItemData
		{
			get;
			private set;
		}

		private void Initialize()
		{
			if (!initialized)
			{
				gameObject.Inject();
				initialized = true;
			}
		}

		public void SetData(PuzzleItemData cellData)
		{
			Initialize();
			PuzzleItemData = cellData;
			SetUIValues();
			newCardBadge.Init(PuzzleItemData.Puzzle);
			newPrizeBadge.Init(PuzzleItemData.Puzzle);
		}

		/// <summary>
		/// Returns the first entry for the status, or null when stateColors has none.
		/// </summary>
		private PuzzleColors GetStatusColor(GamerConstants.PuzzleCardsStatus status)
		{
			for (int i = 0; i < stateColors.Count; i++)
			{
				if (stateColors[i].puzzleCardsStatus == status)
				{
					return stateColors[i];
				}
			}
			return null;
		}

		private void SetUIValues()
		{
			nameText.text = PuzzleItemData.Puzzle.PuzzleBoardModel.LocalizedBoardTxt;
			// For example, 3 checked cards on a board of 10 shows "3/10".
			progressText.text = $"{PuzzleItemData.Puzzle.Checked.Length}/{PuzzleItemData.Puzzle.PuzzleBoardModel.TotalCards}";
			// The result is used without a null check, so every status a puzzle can have needs an
			// entry in stateColors.
			progressText.color = GetStatusColor(PuzzleItemData.Puzzle.PuzzleCardStatus).color;
			highLightObject.gameObject.SetActive(PuzzleItemData.Puzzle.PuzzleBoardModel.Featured);
			// Unity's bool conversion is false when the reference is unassigned or the object is
			// destroyed.
			if ((bool)puzzleImage)
			{
				string puzzleImage = PuzzleItemData.Puzzle.PuzzleBoardModel.PuzzleImage;
				// The local puzzleImage shadows the field. The image name is passed twice, once
				// with "_ab" appended, for example "forest_ab" and "forest".
				this.puzzleImage.ChangeAsset(AssetPath.GetPuzzleCellBackgroundAssetBundleName(), puzzleImage + "_ab", puzzleImage);
			}
			// The check mark shows only when the status is ALL_CARDS.
			checkObject.SetActive(PuzzleItemData.Puzzle.PuzzleCardStatus == GamerConstants.PuzzleCardsStatus.ALL_CARDS);
		}

		public void ItemClickEvent()
		{
			if (onItemClickedEvent != null)
			{
				onItemClickedEvent(this);
			}
		}
	}
}
