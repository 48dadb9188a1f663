/*
 * Holds a soul's affinity, race and base character id, which only code inside the class can set.
 */
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class SoulStats : ISoulStats
    {
        public SoulStats(IGamerSoul gamerSoul)
        {
        }

        public int Affinity { get; private set; }
        public int Race { get; private set; }
        public long BaseCharacterId { get; private set; }
    }
}
