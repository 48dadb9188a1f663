/*
 * Contract for reading the currently active class boosts and for fetching one boost by its id.
 */
using BridaFen.Pulse.Domain.Models;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.ClassBoostModule.Repositories
{
    public interface IClassBoostRepository
    {
        List<IClassBoost> GetActiveClassBoosts();
        IClassBoost GetClassBoostById(long worldId);
    }
}
