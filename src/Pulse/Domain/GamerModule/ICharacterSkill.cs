/*
 * Settable skill state of an owned character: a level plus four int values named Pain, Counter,
 * ResetTo and Initial.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface ICharacterSkill
    {
        int Level { get; set; }
        
        int Pain { get; set; }
        
        int Counter { get; set; }

        int ResetTo { get; set; }
        
        int Initial { get; set; }
    }
}
