/*
 * Reward contents carrying a currency id and the amount earned.
 */
namespace BridaFen.Pulse.Domain.RewardsModule
{
    public interface IASCContents
    {
        int CurrencyId { get; set; }
        int EarnValue { get; set; }
    }
}
