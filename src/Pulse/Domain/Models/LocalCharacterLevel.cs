/*
 * Master data entry pairing a character level with its Xp value.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models
{
    class LocalCharacterLevel : MasterDataModel, ICharacterLevel
    {
        public int Level { get; set; }
        public int Xp { get; set; }
    }
}
