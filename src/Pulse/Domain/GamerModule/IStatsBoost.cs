/*
 * Mutable block of six stats that can be added to from a rune profile or another boost, reduced by
 * a boost, and totalled into one int.
 */
using BridaFen.Pulse.Domain.RuneModule;

namespace BridaFen.Pulse.Domain.GamerModule {
    public interface IStatsBoost {
        int Hp { get; set; }
        
        int Attack { get; set; }
        
        int MagicAttack { get; set; }
        
        int MagicDefense { get; set; } 

        int Defense { get; set; }

        int Agility { get; set; }
        
        void AddStats(IRuneProfile stats);
        
        void AddStats(IStatsBoost stats);
        
        void RemoveStats(IStatsBoost stats);

        /// <summary>
        /// Returns a single int aggregate; the combining rule is left to implementations.
        /// </summary>
        int GetTotalStats();
    }
}
