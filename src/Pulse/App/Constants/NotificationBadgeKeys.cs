/*
 * Builds notification badge keys by formatting ids into fixed text templates.
 */
namespace BridaFen.Pulse.App.Constants
{
    public static class NotificationBadgeKeys
    {
        /// <summary>
        /// For example, masteryId 7 gives "mastery-complete-7".
        /// </summary>
        public static string MasteryCompleteFormat(long masteryId)
        {
            return string.Format("mastery-complete-{0}", masteryId);
        }

        /// <summary>
        /// For example, puzzleId 3, slotIdx 0 and cardId 42 give "puzzle-3-slot-0-new-card-42".
        /// </summary>
        public static string NewCardInPuzzleFormat(long puzzleId, int slotIdx, long cardId)
        {
            return string.Format("puzzle-{0}-slot-{1}-new-card-{2}", puzzleId, slotIdx, cardId);
        }

        public static string GachaActiveFormat(long gachaId)
        {
            return string.Format("gacha-active-{0}", gachaId);
        }
    }
}
