/*
 * Contract for a Pvp tier spanning StartLP to EndLP. It has promotion and demotion values, gold
 * rewards with two- and three-star multipliers and round numbers, and EpMult and HpBoost doubles.
 */
namespace BridaFen.Pulse.Domain.Models
{
    public interface IPvpTiers : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long Id { get; set; }
        string Name { get; set; }
        string NameLK { get; set; }
        string LocalizedName { get; }
        string Icon { get; set; }
        int StartLP { get; set; }
        int EndLP { get; set; }
        /// <summary>
        /// Get-only; the interface does not fix how it relates to StartLP and EndLP.
        /// </summary>
        int TotalLP { get; }

        /// <summary>
        /// Three int results computed from a total point count relative to this tier; IsHigher
        /// below compares this tier with another.
        /// </summary>
        int GetRelativePoints(int totalPoint);
        int GetPointsToFinishTier(int totalPoint);
        int GetPointsToNextTier(int totalPoint);

        bool IsHigher(IPvpTiers otherTier);

        bool CanDemote { get; set; }
        int DemotionLPValue { get; set; }

        int PromotionLPValue { get; set; }

        int WinGold { get; set; }
        double TwoStarGoldMult { get; set; }
        double ThreeStarGoldMult { get; set; }

        int TwoStarRoundNumber { get; set; }
        int ThreeStarRoundNumber { get; set; }

        double EpMult { get; set; }
        double HpBoost { get; set; }
    }
}
