/*
 * Changes a tier's sprite by asking the SpriteProxy for an asset bundle derived from the tier Id.
 * The asset and sub-asset names are the same for every tier.
 */
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Pvp
{
    public class PvpTierView : MonoBehaviour
    {

        [SerializeField]
        private SpriteProxy tierProxy = null;

        public void SetTier(Domain.Models.IPvpTiers Tier)
        {
            tierProxy.ChangeAsset(AssetPath.GetTierAssetBundleName(Tier.Id), AssetPath.GetTierAssetName(), AssetPath.GetTierSubAssetName());
        }

    }



}
