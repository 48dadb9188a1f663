/*
 * Holds a battle wave's number and id for a battle stage event.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.StageModule
{
    public class IBattleStageEvent
    {
        public IBattleStageEvent ()
        {
        }

        int WaveNum { get; set; }

        long WaveId { get; set; }
    }
}
