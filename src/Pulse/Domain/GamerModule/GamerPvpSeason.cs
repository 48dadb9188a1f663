/*
 * A gamer's standing in one PvP season, read from JSON, with streak and total counters. The
 * season's master entry is looked up by SeasonId.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using System;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerPvpSeason : ServerDataModel, IGamerPvpSeason
	{
		[JsonProperty("stat")]
		public int Stat { get; set; }

		[JsonProperty("point")]
		public int Point { get; set; }

		public IGamerPvpStreak Streak { get; set; }

		[JsonProperty("streak")]
		private GamerPvpStreak streak { get { return Streak as GamerPvpStreak; } set { Streak = value; } }

		public IGamerPvpTotal Total { get; set; }

		[JsonProperty("total")]
		private GamerPvpTotal total { get { return Total as GamerPvpTotal; } set { Total = value; } }

		public int SeasonId { get; set; }

		/// <summary>
		/// Null when SeasonId equals INVALID_PVP_SEASON_ID, so RemaningBattles depends on a valid
		/// id.
		/// </summary>
		public IPvpSeason SeasonModel
		{
			get
			{
				var id = this.SeasonId;
				if (id.Equals(PvpConstants.INVALID_PVP_SEASON_ID))
				{
					return null;
				}

				return DataModelService.GetMasterDataModelEntryById<IPvpSeason>(this.SeasonId);
			}
		}

		public PvpConstants.PvpSeasonStat StatEnum { get { return (PvpConstants.PvpSeasonStat)Stat; } }
		/// <summary>
		/// The required PvP count minus total matches, floored at 0. For example, 10 required with
		/// 7 played gives 3, and 12 played gives 0.
		/// </summary>
		public int RemaningBattles { get { return Math.Max(0, this.SeasonModel.RequiredPvpCount - this.total.Match); } }
	}
}
