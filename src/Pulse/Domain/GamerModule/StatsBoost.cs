/*
 * Accumulates six stat bonuses. It adds rune profiles or other boosts field by field, can subtract
 * a boost again, and sums the fields into one total.
 */
using BridaFen.Pulse.Domain.RuneModule;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class StatsBoost:IStatsBoost
    {
        public int Hp { get; set; }
        public int Attack { get; set; }
        public int MagicAttack { get; set; }
        public int MagicDefense { get; set; }
        public int Defense { get; set; }
        public int Agility { get; set; }

        public void AddStats(IRuneProfile stats)
        {
            Hp += stats.Hp;
            Attack += stats.Attack;
            Defense += stats.Defense;
            MagicAttack += stats.MagicAttack;
            MagicDefense += stats.MagicDefense;
            Agility += stats.Agility;
        }

        public void AddStats(IStatsBoost stats)
        {
            Hp += stats.Hp;
            Attack += stats.Attack;
            Defense += stats.Defense;
            MagicAttack += stats.MagicAttack;
            MagicDefense += stats.MagicDefense;
            Agility += stats.Agility;
        }

        /// <summary>
        /// Exact inverse of adding an IStatsBoost, so adding and then removing the same boost
        /// restores every field.
        /// </summary>
        public void RemoveStats(IStatsBoost stats)
        {
            Hp -= stats.Hp;
            Attack -= stats.Attack;
            Defense -= stats.Defense;
            MagicAttack -= stats.MagicAttack;
            MagicDefense -= stats.MagicDefense;
            Agility -= stats.Agility;
        }

        /// <summary>
        /// Adds the six fields with equal weight: Hp 100, Attack 20 and the rest 0 give 120.
        /// </summary>
        public int GetTotalStats()
        {
            var totalValue = 0;
            totalValue += Hp + Attack + Defense + MagicAttack + MagicDefense + Agility;
            return totalValue;
        }
    }
}
