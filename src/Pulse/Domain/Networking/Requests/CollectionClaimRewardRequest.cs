/*
 * Identifies a puzzle and a reward for /collection/claimOne, both as ints.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class CollectionClaimRewardRequest : BaseRequest
	{
		public CollectionClaimRewardRequest(int puzzleId, int rewardId)
		{
			PuzzleId = puzzleId;
			RewardId = rewardId;
		}
		
		override public string Path { get { return "/collection/claimOne"; } }
		
		[JsonProperty("puzzleId")]
		public int PuzzleId { get; private set; }
		
		/// <summary>
		/// The reward id is written under the key lockId, so its JSON name differs from the
		/// property name.
		/// </summary>
		[JsonProperty("lockId")]
		public int RewardId { get; private set; }
	}
}
