/*
 * Holds an enum of five background asset kinds for gacha offers; DEFAULT is 0, so an unset value
 * maps to it.
 */
namespace BridaFen.Pulse.Domain.GachaModule.Constants
{
    public class GachaConstants
    {
        public GachaConstants()
        {

        }

        public enum GachaOfferBgAssetType
        {
            DEFAULT,
            CARD,
            AFFINITY,
            CLASS,
            CUSTOM
        }
    }
}
