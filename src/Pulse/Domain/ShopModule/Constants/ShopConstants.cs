/*
 * Holds the enum that shop items cast their raw limit-type integer into.
 */
namespace BridaFen.Pulse.Domain.ShopModule.Constants
{
	public class ShopConstants
    {
        public enum ItemLimitType {
            LifeTime,
            Daily,
            Weekly
        }
    }
}
