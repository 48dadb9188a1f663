/*
 * Shows one puzzle reward node. Initialize moves the reward's transform under rewardContainer and
 * writes its quantity, and SetNodeState switches the locked, unlocked and collected visuals for
 * the given State.
 */
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.PuzzleModule
{
	public class PuzzleRewardNodeView : MonoBehaviour
	{
		public enum State
		{
			LOCKED,
			UNLOCKED,
			COLLECTED,
			VISIBLE
		}

		[SerializeField]
		private Text bonusText;

		[SerializeField]
		private Transform rewardContainer;

		[SerializeField]
		private GameObject lockedObject;

		[SerializeField]
		private GameObject unlockedObject;

		[SerializeField]
		private GameObject collectedObject;

		[SerializeField]
		private Button collectButton;

		[SerializeField]
		private GameObject unlockedVFX;

		public State NodeState
		{
			get;
			private set;
		}

		public UIRewardInfo RewardInfo
		{
			get;
			private set;
		}

		private void Awake()
		{
			bonusText.text = string.Empty;
		}

		public void Initialize(UIRewardInfo rewardInfo)
		{
			// Adding to string.Empty turns the number into text, for example 5 becomes "5".
			bonusText.text = string.Empty + rewardInfo.Quantity;
			RewardInfo = rewardInfo;
			RewardInfo.Transform.SetParent(rewardContainer, worldPositionStays: false);
		}

		public void SetNodeState(State nodeState)
		{
			NodeState = nodeState;
			lockedObject.SetActive(NodeState == State.LOCKED);
			// UNLOCKED and VISIBLE look the same; the only difference is that UNLOCKED makes the
			// collect button interactable.
			unlockedObject.SetActive(NodeState == State.UNLOCKED || NodeState == State.VISIBLE);
			unlockedVFX.SetActive(NodeState == State.UNLOCKED || NodeState == State.VISIBLE);
			collectedObject.SetActive(NodeState == State.COLLECTED);
			collectButton.interactable = (NodeState == State.UNLOCKED);
		}

		/// <summary>
		/// Overrides the VFX only until the next SetNodeState call resets it.
		/// </summary>
		public void EnableVFX(bool enable)
		{
			unlockedVFX.SetActive(enable);
		}
	}
}
