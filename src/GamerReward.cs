using System;
using System.Collections.Generic;


/// <summary>
/// Class containng the gamer reward.
/// </summary>
public class GamerReward
{

	private List<RewardItem> itemList = new List<RewardItem> ();

	/// <summary>
	/// Initializes a new instance of the <see cref="GamerReward"/> class.
	/// </summary>
	/// <param name="rewardId">Reward identifier.</param>
	public GamerReward (long rewardId)
	{
		// The item list starts empty and is filled only by BuildRewardItemList, so a new reward
		// holds no items until that call adds them.
		BuildRewardItemList (rewardId);
	}


	/// <summary>
	/// Builds the reward item list.
	/// </summary>
	/// <param name="rewardId">Reward identifier.</param>
	public void BuildRewardItemList (long rewardId)
	{

	}




	/// <summary>
	/// Gets the reward item list.
	/// </summary>
	/// <returns>The reward item list.</returns>
	public List<RewardItem> GetRewardItemList ()
	{
		// The live list is returned, so changes made by callers show up in this reward.
		return itemList;
	}

	/// <summary>
	/// Gets the product count.
	/// </summary>
	/// <returns>The product count.</returns>
	/// <param name="productType">Product type.</param>
	/// <param name="id">Identifier.</param>
	public int GetProductCount (BridaFen.Pulse.Domain.BankModule.Constants.BankConstants.ProductType productType, int id)
	{
		// An empty list, or one with no matching item, gives 0.
		int count = 0;

		foreach (RewardItem item in itemList) {
			// Only items matching both the product type and the id are counted, and duplicates are
			// summed. For example, two entries of 5 and 3 for the same product give 8.
			if (item.Type == (int)productType && item.Id == id)
				count += item.Quantity;
		}

		return count;
	}


	public class RewardItem
	{
		public long Id;
		public int Type;
		public int Quantity;
		public string Name;
		public string Desc;
	}
}
