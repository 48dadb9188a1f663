/*
 * Sets up the card's attribute panel and decides the display state of each essence vessel slot.
 * For every slot it filters a fresh copy of the offered souls by that slot's rarity, class and
 * affinity requirements. A slot is full when the stats already hold an essence for its stat, ready
 * when some soul qualifies, and empty otherwise. An entry in forcedStates overrides that result.
 * ChangeVesselState later updates a single slot, found by its stat.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class CardEssencesDisplayView : MonoBehaviour
    {
        [SerializeField]
        private CardAttributesDisplayView attributesView;

        [SerializeField]
        private List<VesselView> vesselSlots;

        public void Init(ICharacterProfileStats stats, List<IGamerSoul> essences, Dictionary<CharacterConstants.StatsType, VesselState> forcedStates = null)
        {
            attributesView.Reset();
            attributesView.Init(stats);
            foreach (VesselView vesselSlot in vesselSlots)
            {
                // The list is copied per slot so that each slot's filters start from the full set
                // of souls rather than from the previous slot's narrowed list.
                List<IGamerSoul> list = new List<IGamerSoul>(essences);
                CharacterConstants.StatsType vesselStat = vesselSlot.vesselStat;
                VesselState newState = VesselState.EmptyVessel;
                stats.Essences.TryGetValue(vesselStat, out var value);
                long rarityRequirement = stats.SoulFusion.GetRarityRequirement(vesselStat);
                long classRequirement = stats.SoulFusion.GetClassRequirement(vesselStat);
                long affinityRequirement = stats.SoulFusion.GetAffinityRequirement(vesselStat);
                // A value of -1 means no rarity rule; otherwise souls at or above the requirement
                // pass, e.g. requirement 3 keeps rarity 3 and 4 souls and drops rarity 2.
                if (rarityRequirement != -1)
                {
                    list = list.FindAll((IGamerSoul x) => x.SoulsModel != null && x.SoulsModel.Rarity >= rarityRequirement);
                }
                // Class only filters when the requirement is positive, while rarity and affinity
                // use -1 as their no-rule value; a soul without a SoulsModel fails any active
                // filter.
                if (classRequirement > 0)
                {
                    list = list.FindAll((IGamerSoul x) => x.SoulsModel != null && x.SoulsModel.CardClass == (int)classRequirement);
                }
                if (affinityRequirement != -1)
                {
                    list = list.FindAll((IGamerSoul x) => x.SoulsModel != null && x.SoulsModel.Affinity == (int)affinityRequirement);
                }
                // An essence already stored for the stat takes precedence over qualifying souls,
                // so such a slot reads full even when souls match.
                if (value != null)
                {
                    newState = VesselState.VesselFull;
                }
                else if (list.Count > 0)
                {
                    newState = VesselState.VesselReady;
                }
                VesselState newState2 = VesselState.EmptyVessel;
                if (forcedStates != null && forcedStates.TryGetValue(vesselStat, out newState2))
                {
                    newState = newState2;
                }
                vesselSlot.Initialize((float)stats.SoulFusion.GetSlotBonusValue(vesselStat), newState);
            }
        }

        public void ChangeVesselState(CharacterConstants.StatsType slot, VesselState newState)
        {
            VesselView vesselView = vesselSlots.Find((VesselView x) => x.vesselStat == slot);
            vesselView.SetState(newState);
        }
    }
}
