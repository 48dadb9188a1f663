/*
 * Represents a failed stage as an event with no fields.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.StageModule
{
    public class FailStageEvent : IFailStageEvent
    {
        public FailStageEvent()
        {
        }
    }
}
