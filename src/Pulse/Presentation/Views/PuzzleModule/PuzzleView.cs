/*
 * Shows one puzzle page: its title, a "page/total" counter and its reward nodes. PuzzleViewData
 * tracks collected and collectable reward ids. Initialize and AddCollectedReward rebuild every
 * node state from those ids, and ShowRewardsOverlay toggles an overlay that changes how the nodes
 * appear.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.PuzzleModule
{
	public class PuzzleView : MonoBehaviour
	{
		public class PuzzleViewData
		{
			public int PageOrder
			{
				get;
				private set;
			}

			public int TotalPuzzles
			{
				get;
				private set;
			}

			public string Title
			{
				get;
				private set;
			}

			public List<int> CollectedRewards
			{
				get;
				private set;
			}

			public List<int> CollectableRewards
			{
				get;
				private set;
			}

			public PuzzleViewData(int pageOrder, int totalPuzzles, string title, int[] collectedRewards, int[] collectableRewards)
			{
				PageOrder = pageOrder;
				TotalPuzzles = totalPuzzles;
				Title = title;
				// The arrays are copied into new lists, so later changes do not affect the
				// caller's arrays.
				CollectedRewards = new List<int>(collectedRewards);
				CollectableRewards = new List<int>(collectableRewards);
			}

			/// <summary>
			/// Moves an id from collectable to collected. Remove drops only the first match and
			/// does nothing if the id is absent.
			/// </summary>
			public void AddCollectedReward(int rewardId)
			{
				CollectedRewards.Add(rewardId);
				CollectableRewards.Remove(rewardId);
			}
		}

		[SerializeField]
		private Text titleText;

		[SerializeField]
		private Text pageText;

		[SerializeField]
		private GameObject[] newLabels;

		[SerializeField]
		private PuzzleRewardNodeView[] rewardNodes;

		[SerializeField]
		private GameObject[] lines;

		[SerializeField]
		private GameObject rewardOverlay;

		private PuzzleViewData data;

		public void Initialize(PuzzleViewData data)
		{
			this.data = data;
			titleText.text = data.Title;
			pageText.text = $"{data.PageOrder}/{data.TotalPuzzles}";
			SetRewardsState(showingOverlay: false);
		}

		public void AddCollectedReward(int rewardId)
		{
			data.AddCollectedReward(rewardId);
			SetRewardsState(showingOverlay: false);
		}

		public void ShowRewardsOverlay(bool show)
		{
			rewardOverlay.SetActive(show);
			SetRewardsState(show);
		}

		/// <summary>
		/// Three passes, each overriding the one before: every node, then collected ids, then
		/// collectable ids. Reward ids are 1-based (id 1 is rewardNodes[0]), and an id outside
		/// 1..Length throws. Example with 3 nodes, collected [1] and collectable [2], no overlay:
		/// COLLECTED, UNLOCKED, LOCKED. With the overlay: COLLECTED, COLLECTED, VISIBLE.
		/// </summary>
		private void SetRewardsState(bool showingOverlay)
		{
			for (int i = 0; i < rewardNodes.Length; i++)
			{
				rewardNodes[i].SetNodeState((!showingOverlay) ? PuzzleRewardNodeView.State.LOCKED : PuzzleRewardNodeView.State.VISIBLE);
			}
			for (int j = 0; j < data.CollectedRewards.Count; j++)
			{
				rewardNodes[data.CollectedRewards[j] - 1].SetNodeState(PuzzleRewardNodeView.State.COLLECTED);
			}
			for (int k = 0; k < data.CollectableRewards.Count; k++)
			{
				// While the overlay shows, collectable nodes are drawn as COLLECTED, so their
				// collect buttons are not interactable.
				rewardNodes[data.CollectableRewards[k] - 1].SetNodeState((!showingOverlay) ? PuzzleRewardNodeView.State.UNLOCKED : PuzzleRewardNodeView.State.COLLECTED);
			}
		}
	}
}
