/*
 * Daily bonus progress read from the JSON fields day, startAt and lastClaimDay, held as plain
 * integers with no checks.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class DailyBonus : IDailyBonus
    {
        public DailyBonus()
        {
        }

        [JsonProperty("day")]
        public int Day
        {
            get;
            set;
        }

        [JsonProperty("startAt")]
        public int StartAt
        {
            get;
            set;
        }

        [JsonProperty("lastClaimDay")]
        public int LastClaimDay
        {
            get;
            set;
        }
    }
}
