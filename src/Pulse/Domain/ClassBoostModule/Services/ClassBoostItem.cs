/*
 * Holds one class's boost entries as stat-name/value pairs, plus values keyed by stat type. It can
 * turn the named entries into a list of stat types.
 */
using BridaFen.Pulse.Domain.ClassBoostModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using System;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.ClassBoostModule.Services
{
    public class ClassBoostItem
    {
        #region Getters & Setters

        public Int32 BoostClass { get; set; }

        public List<KeyValuePair<String, Double>> ClassBoosts { get; set; }

        public Dictionary<CharacterConstants.StatsType, Double> BoostsValues { get; set; }

        #endregion
        public ClassBoostItem()
        {
        }

        #region RegularMethods

        public List<CharacterConstants.StatsType> GetBoostedStats()
        {
            var boostedStats = new List<CharacterConstants.StatsType>();

            // ClassBoosts must be set before calling, because the constructor leaves it null.
            // Names other than "all" are mapped through statsTypesByString. Duplicates are not
            // removed, so a named stat next to an "all" entry appears twice.
            for (var i = 0; i < ClassBoosts.Count; i++)
            {
                if (ClassBoosts[i].Key != ClassBoostConstants.AllStatsBoosted)
                {
                    boostedStats.Add(CharacterConstants.statsTypesByString[ClassBoosts[i].Key]);
                }
                else
                {
                    // j runs from 1 to 6, so one "all" entry adds six stat types, cast from those
                    // integers.
                    for (var j = 1; j < 7; j++)
                    {
                        boostedStats.Add((CharacterConstants.StatsType)j);
                    }
                }
            }
            return boostedStats;
        }

        #endregion
    }
}
