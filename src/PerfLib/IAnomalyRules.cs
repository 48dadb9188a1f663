/*
 * Decides from RunningStat statistics whether an anomaly is present.
 */
namespace BridaFen.PerfLib
{
    public interface IAnomalyRules
    {
        bool HasAnomaly(RunningStat stats);
    }
}
