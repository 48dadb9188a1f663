/*
 * Finds the class boost for a given world and game type by scanning the active boosts. It loads
 * these from the repository on first use and keeps them for the service's lifetime. Lookups by id
 * go straight to the repository on each call.
 */
using BridaFen.Pulse.Domain.ClassBoostModule.Constants;
using BridaFen.Pulse.Domain.ClassBoostModule.Repositories;
using BridaFen.Pulse.Domain.Models;
using System;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.ClassBoostModule.Services
{
    public class ClassBoostService : IClassBoostService
    {
        #region Private members

        IClassBoostRepository _classBoostRepository;
        /// <summary>
        /// Once loaded, this list is never reloaded, so boosts that start or end later are not seen
        /// by GetClassBoost.
        /// </summary>
        List<IClassBoost> activeClassBoost;

        #endregion
        #region Constructor

        public ClassBoostService(IClassBoostRepository classBoostRepository)
        {
            _classBoostRepository = classBoostRepository;
        }

        #endregion
        #region Interface Methods

        /// <summary>
        /// Returns the first active boost whose ArenaworldId equals worldID and whose GameType
        /// equals the enum cast to int (PVP 1, PVE 2). Returns null when nothing matches or the
        /// list is null.
        /// </summary>
        public IClassBoost GetClassBoost(Int64 worldID, ClassBoostConstants.GameType gameType)
        {
            var boosts = GetActiveClassBoosts();

            if (boosts != null)
            {
                var count = boosts.Count;

                for (var i = 0; i < count; i++)
                {
                    var classBoost = boosts[i];

                    if (classBoost.ArenaworldId == worldID && classBoost.GameType == (Int32)gameType)
                    {
                        return classBoost;
                    }
                }
            }
            return null;
        }

        public IClassBoost GetClassBoostById(long boostId)
        {
            return _classBoostRepository.GetClassBoostById(boostId);
        }

        #endregion
        #region Private methods

        private List<IClassBoost> GetActiveClassBoosts()
        {
            // If the repository returns null, the cache stays null and the next call asks the
            // repository again.
            if (activeClassBoost == null)
            {
                activeClassBoost = _classBoostRepository.GetActiveClassBoosts();
            }

            return activeClassBoost;
        }

        #endregion
    }
}
