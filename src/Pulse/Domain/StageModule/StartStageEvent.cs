/*
 * Marks the start of a stage as an event with no fields.
 */
namespace BridaFen.Pulse.Domain.StageModule
{
    public class StartStageEvent : IStartStageEvent
    {
        public StartStageEvent()
        {
        }
    }
}
