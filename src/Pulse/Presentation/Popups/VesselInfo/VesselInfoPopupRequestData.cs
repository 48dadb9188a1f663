/*
 * Holds the three filters the vessel info list applies. VesselInfoPopupController skips the
 * affinity and rarity filters when they are -1 and applies the class filter only when it is above
 * 0.
 */
using BridaFen.Pulse.Presentation.Popups.VesselInfo;

namespace BridaFen.Pulse.Presentation.Popups.VesselInfo
{
    public class VesselInfoPopupRequestData
    {
        public int rarityRequirement;
        public int classRequirement;
        public int affinityRequirement;

        public VesselInfoPopupRequestData(int rarityRequirement, int classRequirement, int affinityRequirement)
        {
            this.affinityRequirement = affinityRequirement;
            this.classRequirement = classRequirement;
            this.rarityRequirement = rarityRequirement;
        }
    }
}
