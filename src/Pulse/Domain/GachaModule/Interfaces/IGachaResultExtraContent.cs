/*
 * Extra content for a gacha result: KeyPath attributes map a character id and a first-time flag
 * from nested contentData keys.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RewardsModule;

namespace BridaFen.Pulse.Domain.GachaModule.Interfaces
{
    public interface IGachaResultExtraContent : IBaseContents
    { 
        [KeyPath("contentData.characterId")]
        long CharId { get; set; }
        
        [KeyPath("contentData.firstTime")]
        bool FirstTime { get; set; }
    }
}
