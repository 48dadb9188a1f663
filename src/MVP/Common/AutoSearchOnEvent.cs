/*
 * Names three Unity lifecycle callbacks: Awake, Start and Enable.
 */
namespace BridaFen.MVP.Common
{
    public enum AutoSearchOnEvent
    {
        OnAwake,
        OnStart,
        OnEnable
    }
}
