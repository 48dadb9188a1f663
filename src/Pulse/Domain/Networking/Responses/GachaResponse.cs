/*
 * Reads the available gachas and the spin results, and flattens the reward extras for callers.
 * Result arrays are exposed as IRewardResult, while Json.NET fills them through protected
 * RewardResult-typed properties.
 */
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.RewardsModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class GachaResponse : DataModelResponse
	{
		
		[JsonProperty("availableGachas")]
		public GamerGacha[] AvailableGachas { get; set; }
		
		public IRewardResult[] GachaResults { get; set; }
		/// <summary>
		/// Every get and set converts the array between concrete and interface element types, so
		/// each time Json.NET sets this, the public array is replaced.
		/// </summary>
		[JsonProperty("gachaResult")]
		protected RewardResult[] gachaResults { get { return GachaResults.CastToArray<RewardResult, IRewardResult>(); } set { GachaResults = value.CastToArray<IRewardResult,RewardResult>(); } }
		
		public IRewardResult[] GachaExtraResults { get; set; }
		[JsonProperty("gachaExtraResult")]
		protected RewardResult[] gachaExtraResults { get { return GachaExtraResults.CastToArray<RewardResult, IRewardResult>(); } set { GachaExtraResults = value.CastToArray<IRewardResult,RewardResult>(); } }

		public long[] GetResultCharacterIds()
		{
			// A missing result array gives an empty array instead of null; otherwise there is one
			// product id per result, in result order.
			if( GachaResults == null )
				return new long[0];
			return GachaResults.Select( x => x.ProductId ).ToArray();
		}

		public IExtraResult[] GetMainExtraResults()
		{
			List<IExtraResult> results = new List<IExtraResult>();
			// Joins each result's ExtraResults in order; results with 2 and 1 extras give three
			// entries. GetGachaExtraResults does the same for GachaExtraResults.
			if( GachaResults != null )
				foreach( IRewardResult reward in GachaResults )
					results.AddRange( reward.ExtraResults );
			return results.ToArray();
		}

		public IExtraResult[] GetGachaExtraResults()
		{
			List<IExtraResult> results = new List<IExtraResult>();
			if(GachaExtraResults != null)
				foreach( IRewardResult reward in GachaExtraResults )
					results.AddRange( reward.ExtraResults );
			return results.ToArray();
		}

		public override string ToString ()
		{
			return string.Format ( "[GachaResponse: AvailableGachas={0}, GachaResults={1}, GachaExtraResults={2}]", AvailableGachas, GachaResults, GachaExtraResults );
		}
		
		override public void PropagateDependencies()
		{
			if(AvailableGachas != null)
				for(int i =0; i < AvailableGachas.Length; ++i)
				{
					// Each gacha first copies this response's service and then propagates to its
					// own children, so the service must be set before this runs.
					AvailableGachas[i].CloneDependencies( this );
					AvailableGachas[i].PropagateDependencies();
				}
			base.PropagateDependencies();
		}
	}
}
