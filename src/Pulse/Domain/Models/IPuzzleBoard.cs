/*
 * Contract for a puzzle board page with order, image, featured flag and board text, holding fixed
 * card and reward id slots. Slots are reached through index-based accessors that return either raw
 * ids or resolved models.
 */
namespace BridaFen.Pulse.Domain.Models
{
    public interface IPuzzleBoard : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long Id { get; set; }
        int PageOrder { get; set; }
        string PuzzleImage { get; set; }
        bool Featured { get; set; }
        string BoardTxt { get; set; }
        string BoardTxtLK { get; set; }
        string LocalizedBoardTxt { get; }
        /// <summary>
        /// Nine fixed card id slots, CardId1 to CardId9.
        /// </summary>
        long CardId1 { get; set; }
        long CardId2 { get; set; }
        long CardId3 { get; set; }
        long CardId4 { get; set; }
        long CardId5 { get; set; }
        long CardId6 { get; set; }
        long CardId7 { get; set; }
        long CardId8 { get; set; }
        long CardId9 { get; set; }
        /// <summary>
        /// Twelve fixed reward id slots, RewardId1 to RewardId12.
        /// </summary>
        long RewardId1 { get; set; }
        long RewardId2 { get; set; }
        long RewardId3 { get; set; }
        long RewardId4 { get; set; }
        long RewardId5 { get; set; }
        long RewardId6 { get; set; }
        long RewardId7 { get; set; }
        long RewardId8 { get; set; }
        long RewardId9 { get; set; }
        long RewardId10 { get; set; }
        long RewardId11 { get; set; }
        long RewardId12 { get; set; }

        /// <summary>
        /// Get-only counts; the interface does not fix them to the nine and twelve slots declared
        /// above.
        /// </summary>
        int TotalRewards { get; }
        int TotalCards { get; }

        /// <summary>
        /// Index-based accessors that return the resolved ICharacter or IReward, or the raw id, for
        /// one slot; the index base and range are left to implementers.
        /// </summary>
        ICharacter GetCard(int index);
        IReward GetMainReward(int index);
        long GetCardId(int index);
        long GetRewardId(int index);
    }
}
