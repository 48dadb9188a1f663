/*
 * Abstract base with no members; the protected constructor allows only subclasses to create
 * instances.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public abstract class BaseStats
    {
        protected BaseStats()
        {
        }
    }
}
