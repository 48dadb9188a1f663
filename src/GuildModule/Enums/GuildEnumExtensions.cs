/*
 * Answers guild permission questions from three fixed tables. Each table is keyed by the acting
 * rank and lists the target ranks that rank may promote, demote or kick. A rank missing as a key
 * gets None or false, so Member can demote no one. Promotion and demotion step the target's enum
 * value by one, to a smaller value to promote and a larger one to demote, and recurse past ranks
 * found in ignoredRanks. IsHigherRank treats a smaller enum value as the higher rank.
 */
using System.Collections.Generic;
namespace BridaFen.GuildModule.Enums
{
	public static class GuildEnumExtensions
	{
		private static Dictionary<GuildRank, List<GuildRank>> promoteDictionary = new Dictionary<GuildRank, List<GuildRank>>()
		{
			{
				GuildRank.Leader, new List<GuildRank>
				{
					GuildRank.Officer,
					GuildRank.Captain,
					GuildRank.Member,
				}
			},
			{
				GuildRank.Officer, new List<GuildRank>
				{
					GuildRank.Captain,
					GuildRank.Member,
				}
			},
			{
				GuildRank.Captain, new List<GuildRank>
				{
					GuildRank.Captain,
					GuildRank.Member,
				}
			},
			{
				GuildRank.Member, new List<GuildRank>
				{
					GuildRank.Member,
				}
			},
		};

		private static Dictionary<GuildRank, List<GuildRank>> demoteDictionary = new Dictionary<GuildRank, List<GuildRank>>()
		{
			{
				GuildRank.Leader, new List<GuildRank>
				{
					GuildRank.Officer,
					GuildRank.Captain,
				}
			},
			{
				GuildRank.Officer, new List<GuildRank>
				{
					GuildRank.Officer,
					GuildRank.Captain,
				}
			},
			{
				GuildRank.Captain, new List<GuildRank>
				{
					GuildRank.Captain,
				}
			},
		};

		private static Dictionary<GuildRank, List<GuildRank>> kickDictionary = new Dictionary<GuildRank, List<GuildRank>>()
		{
			{
				GuildRank.Leader, new List<GuildRank>
				{
					GuildRank.Officer,
					GuildRank.Captain,
					GuildRank.Member,
				}
			},
			{
				GuildRank.Officer, new List<GuildRank>
				{
					GuildRank.Officer,
					GuildRank.Captain,
					GuildRank.Member,
				}
			},
			{
				GuildRank.Captain, new List<GuildRank>
				{
					GuildRank.Captain,
					GuildRank.Member,
				}
			},
			{
				GuildRank.Member, new List<GuildRank>
				{
					GuildRank.Member,
				}
			},
		};

		/// <summary>
		/// Uses the rank's numeric value as text, e.g. a value of 2 gives "2".
		/// </summary>
		public static string GetPermissionKey(this GuildRank guildRank)
		{
			return ((int)guildRank).ToString();
		}

		public static GuildRank GetPromoteRank(this GuildRank thisRank, GuildRank otherRank, GuildRank[] ignoredRanks)
		{
			// An acting rank listed in ignoredRanks can promote no one. ignoredRanks must not be
			// null, because Array.IndexOf throws on a null array.
			if(System.Array.IndexOf(ignoredRanks, thisRank) != -1)
			{ return GuildRank.None; }

			List<GuildRank> promotionList;
			if (promoteDictionary.TryGetValue(thisRank, out promotionList) && promotionList.Contains(otherRank))
			{
				GuildRank promoteTo = (GuildRank)((int)otherRank - 1);

				// If otherRank minus one is ignored, the call repeats with that rank as the
				// target, so the result moves one step further. It ends with None once the stepped
				// rank is not in this rank's list.
				if(System.Array.IndexOf(ignoredRanks, promoteTo) != -1)
				{
					// Run through the promotion function again, this time trying to see if we can promote to someone who is not ignored.
					return thisRank.GetPromoteRank(promoteTo, ignoredRanks);
				}

				return promoteTo;
			}

			return GuildRank.None;
		}

		public static GuildRank GetDemoteRank(this GuildRank thisRank, GuildRank otherRank, GuildRank[] ignoredRanks)
		{
			if(System.Array.IndexOf(ignoredRanks, thisRank) != -1)
			{ return GuildRank.None; }

			List<GuildRank> demotionList;
			if (demoteDictionary.TryGetValue(thisRank, out demotionList) && demotionList.Contains(otherRank))
			{
				// Mirrors promotion: one value larger, with ignored ranks skipped by the same
				// recursion.
				GuildRank demoteTo = (GuildRank)((int)otherRank + 1);

				if(System.Array.IndexOf(ignoredRanks, demoteTo) != -1)
				{
					// Run through the demotion function again, this time trying to see if we can demote to someone who is not ignored.
					return thisRank.GetDemoteRank(demoteTo, ignoredRanks);
				}

				return demoteTo;
			}

			return GuildRank.None;
		}

		/// <summary>
		/// Depends only on table membership, with no stepping or recursion.
		/// </summary>
		public static bool CanKick(this GuildRank thisRank, GuildRank otherRank, GuildRank[] ignoredRanks)
		{
			if(System.Array.IndexOf(ignoredRanks, thisRank) != -1)
			{ return false; }

			List<GuildRank> kickList;
			return kickDictionary.TryGetValue(thisRank, out kickList) && kickList.Contains(otherRank);
		}

		/// <summary>
		/// None is never higher; otherwise the smaller enum value is the higher rank.
		/// </summary>
		public static bool IsHigherRank(this GuildRank thisRank, GuildRank otherRank)
		{
			return (thisRank != GuildRank.None && thisRank < otherRank);
		}
	}
}
