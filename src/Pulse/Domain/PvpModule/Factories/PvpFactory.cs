/*
 * Builds the per-tier progress list shown after a PvP battle. GetObtainedTiers keeps the tiers
 * whose Id lies between the gamer's old and new tier, sorts them by Id, and walks them in the
 * direction of travel: upward on a win, downward on a loss. For each tier, CreateBattleTierInfo
 * works out the points the tier now holds and the points the battle moved, using whether it is the
 * first or last tier in the walk. The returned list follows the order in which the tiers were
 * passed through.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.PvpModule.Factories
{
    public class PvpFactory : IPvpFactory
    {
        //
        // IPvpFactory
        //

        public List<IPvpObtainedTier> GetObtainedTiers( IPvpResultGamer resultGamer, bool win, List<IPvpTiers> tiers )
        {
            List<IPvpObtainedTier> battleTiers = new List<IPvpObtainedTier>();

            if ( win )
            {
                // On a win the range runs from Old up to Now; index 0 is the starting tier and the
                // last index is the tier reached. If Old equals Now, the single tier is both
                // initial and final.
                tiers = GetSortedPvpTiers( resultGamer.Tier.Old, resultGamer.Tier.Now, tiers );
                for ( int i = 0; i < tiers.Count; i++ )
                    battleTiers.Add( CreateBattleTierInfo( tiers[i], resultGamer.Point, win, i == tiers.Count - 1, i == 0 ) );
            }
            else
            {
                // On a loss the bounds swap so the filter still runs low to high, and the loop
                // walks down from the highest Id. Example: dropping from tier 5 to tier 4 gives
                // the sorted list [4, 5], and the output is tier 5 (initial), then tier 4 (final).
                tiers = GetSortedPvpTiers( resultGamer.Tier.Now, resultGamer.Tier.Old, tiers );
                for ( int i = tiers.Count - 1; i >= 0; i-- )
                    battleTiers.Add( CreateBattleTierInfo( tiers[i], resultGamer.Point, win, i == 0, i == tiers.Count - 1 ) );
            }
            
            return battleTiers;
        }

        //
        // Private
        //

        private List<IPvpTiers> GetSortedPvpTiers( long tierId1, long tierId2, List<IPvpTiers> tiers )
        {
            // FindAll returns a new list, so the Sort below does not reorder the caller's list;
            // both bounds are inclusive.
            tiers = tiers.FindAll( pvpTier => pvpTier.Id >= tierId1 && pvpTier.Id <= tierId2 );
            tiers.Sort( ( i1, i2 ) => { return i1.Id.CompareTo( i2.Id ); } );
            return tiers;
        }

        private IPvpObtainedTier CreateBattleTierInfo( IPvpTiers pvpTier, IPvpResultPoint resultPoint, bool win, bool isFinal, bool isInitial )
        {
            // Total points in pvp tier
            int totalPointsInTier = pvpTier.TotalLP;
            // Earned is how much the battle moved this tier; current is how full the tier is after
            // the battle.
            int earnedTierPoints;
            int currentTierPoints;
            
            // If tier is middle, it is full and its points count as earned only on a win
            if ( !isFinal && !isInitial )
            {
                // On a loss a middle tier is still reported as full, but with 0 earned.
                currentTierPoints = totalPointsInTier;
                earnedTierPoints = win ? totalPointsInTier : 0;
            }
            else
            {
                // Points gained so far in the current pvp tier
                currentTierPoints = pvpTier.GetRelativePoints( resultPoint.Now );

                // If it is the last tier
                if ( isFinal )
                {
                    // If is also the first tier
                    if ( isInitial )
                        // All the points gained or lost in the battle
                        earnedTierPoints = resultPoint.Earned;
                    else
                        earnedTierPoints = win ? currentTierPoints : pvpTier.GetPointsToFinishTier( resultPoint.Now );
                }
                else
                {   // Win: tier completed, Lose: tier emptied
                    // Example win from tier 1 into tier 2: tier 1 is initial and not final, so it
                    // shows as full and earns the points it was missing before the battle. Tier 2
                    // is final, so it earns whatever GetRelativePoints gives for the new total.
                    if ( win )
                    {
                        currentTierPoints = totalPointsInTier;
                        earnedTierPoints = pvpTier.GetPointsToFinishTier( resultPoint.Old );
                    }
                    else
                    {
                        currentTierPoints = 0;
                        // On a loss the starting tier is shown empty and loses whatever it held
                        // before the battle.
                        earnedTierPoints = pvpTier.GetRelativePoints( resultPoint.Old );
                    }
                }
            }

            return new PvpObtainedTier( pvpTier, earnedTierPoints, currentTierPoints, totalPointsInTier );
        }
    }
}
