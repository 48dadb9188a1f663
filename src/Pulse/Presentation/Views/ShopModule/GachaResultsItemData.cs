/*
 * Plain data for one results cell, filled by GachaResultsView: reward, cell type, prefab size,
 * quantity and featured flag.
 */
using BridaFen.Pulse.Domain.RewardsModule;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
    public class GachaResultsItemData
    {
        public bool Featured = false;
        public bool ShowNewLabel = false;
        public int Quantity = 1;

        public string ItemType { get; set; }
        public Vector2 Size { get; set; }

        public IRewardResult Reward { get; set; }
    }
}
