/*
 * Shows an essence's rarity, class icon and affinity icon on whichever of the four serialized
 * views are assigned; any unassigned view is skipped. The IGamerSoul overload passes its
 * SoulsModel on to the model overload. ForceInject injects the GameObject at most once per
 * instance, guarded by _injected.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
    public class BaseEssenceView : MonoBehaviour
    {
        [SerializeField]
        private RarityView rarityView;

        [SerializeField]
        private RarityView2 rarityView2;

        [SerializeField]
        private ClassRequirementIconView classRequirementIconView;

        [SerializeField]
        private AffinityRequirementIconView affinityRequirementIconView;

        private bool _injected;

        /// <summary>
        /// This class stores AssetResolution and AssetType but never reads them.
        /// </summary>
        public CharacterConstants.CardResolution AssetResolution { get; set; }

        public CharacterConstants.CharacterAssetType AssetType { get; set; }

        public void ForceInject()
        {
            if (!_injected)
            {
                gameObject.Inject();
                _injected = true;
            }
        }

        public void Init(ISouls essenceModel)
        {
            if (rarityView != null)
            {
                // Both rarity views receive the Rarity enum as an int.
                rarityView.UpdateView((int) essenceModel.Rarity);
            }

            if (rarityView2 != null)
            {
                rarityView2.UpdateView((int) essenceModel.Rarity);
            }

            if (classRequirementIconView != null)
            {
                // The class icon gets Affinity.None, so only the class name affects it. Enum
                // values are passed as their names.
                classRequirementIconView.UpdateView(CharacterConstants.Affinity.None, essenceModel.CardClassEnum.ToString());
            }

            if (affinityRequirementIconView != null)
            {
                affinityRequirementIconView.UpdateView(essenceModel.AffinityEnum.ToString());
            }
        }

        public void Init(IGamerSoul essenceProfile)
        {
            Init(essenceProfile.SoulsModel);
        }
    }
}
