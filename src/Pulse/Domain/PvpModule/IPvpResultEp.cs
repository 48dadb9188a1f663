/*
 * EP result: old and new values, base amounts, and a float multiplier.
 */
namespace BridaFen.Pulse.Domain.PvpModule
{
    public interface IPvpResultEp
    {
        int Old { get; set; }
        int Now { get; set; }
        int BaseAmount { get; set; }
        int WinnerBaseAmount { get; set; }
        float Multi { get; set; }
    }
}
