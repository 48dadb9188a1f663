/*
 * Server-backed data model holding completed tutorial steps, news ids, processed IAP ids, reward
 * claims and daily bonuses, with read-only news views.
 */
using BridaFen.Pulse.Domain.Models;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.GamerModule {
    public interface IGamerSub: IDataModel, IServerDataModel {
        int[] TutorialStepsCompleted { get; set; }

        long[] News { get; set; }

        /// <summary>
        /// This is read-only, so the implementation derives it rather than storing it.
        /// </summary>
        int UnreadNewsCount { get; }

        List<IGamerNews> GamerNews { get; }

        List<IGamerNews> GamerAnnouncements { get; }

        string[] ProcessedIAP { get; set; }

        Dictionary<long, int> RewardClaim { get; set; }

        Dictionary<int, IDailyBonus> DailyBonus { get; set; }
        
        bool IsNewsRead(int newsId);
    }
}
