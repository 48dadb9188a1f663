/*
 * Point change: old and new values, with Earned read-only.
 */
namespace BridaFen.Pulse.Domain.PvpModule
{
    public interface IPvpResultPoint
    {
        int Old { get; set; }
        int Now { get; set; }
        int Earned { get; }
    }
}
