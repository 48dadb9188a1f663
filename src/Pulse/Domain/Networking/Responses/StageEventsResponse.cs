/*
 * Response exposing stage events as an interface array, which Newtonsoft fills through the
 * protected stageEvents property under key "events" via CastToArray.
 */
using BridaFen.Pulse.Domain.StageModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class StageEventsResponse : BaseResponse
    {

        public StageEventsResponse()
        {

        }

        public IStageEvent[] StageEvents { get; set; }

        [JsonProperty("events")]
        protected StageEvent[] stageEvents
        {
            get { return StageEvents.CastToArray<StageEvent, IStageEvent>(); }
            set { StageEvents = value.CastToArray<IStageEvent, StageEvent>(); }
        }

    }
}
