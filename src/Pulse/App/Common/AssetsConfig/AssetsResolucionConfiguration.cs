/*
 * ScriptableObject asset, created from the Create Asset menu, that holds the resolution and asset
 * type chosen for card, cardback and essence inventory images. The serialized fields are set in
 * the inspector and exposed through read-only properties. The static Instance gives global access,
 * but it holds only what outside code assigns and is null until then.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Common.AssetsConfig
{
    [CreateAssetMenu]
    public class AssetsResolucionConfiguration : ScriptableObject
    {
        /// <summary>
        /// Nothing loads this automatically; whichever code assigns Instance decides which asset is
        /// used.
        /// </summary>
        private static AssetsResolucionConfiguration instance;

        [Header("Card Inventory")]
        [SerializeField]
        private CardAssetConfiguration inventoryCardAssetsConfiguration;

        [Header("Cardback Inventory")]
        [SerializeField]
        private CardbackAssetConfiguration inventoryCardbackAssetsConfiguration;

        /// <summary>
        /// Essence entries reuse the card configuration type, so they take card resolution and
        /// character asset type values.
        /// </summary>
        [Header("Essence Inventory")]
        [SerializeField]
        private CardAssetConfiguration inventoryEssenceAssetsConfiguration;


        /// <summary>
        /// The private constructor keeps other code from using new; Unity still creates the object
        /// when it creates or loads the asset.
        /// </summary>
        private AssetsResolucionConfiguration ()
        {}

        public static AssetsResolucionConfiguration Instance
        {
            get
            {
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        public CardAssetConfiguration InventoryCardAssetsConfiguration
        {
            get
            {
                return inventoryCardAssetsConfiguration;
            }
        }

        public CardbackAssetConfiguration InventoryCardbackAssetsConfiguration
        {
            get
            {
                return inventoryCardbackAssetsConfiguration;
            }
        }

        public CardAssetConfiguration InventoryEssenceAssetsConfiguration
        {
            get
            {
                return inventoryEssenceAssetsConfiguration;
            }
        }

    }

    /// <summary>
    /// Pairs a card resolution with a character asset type, and is serializable so it shows as a
    /// nested group in the inspector.
    /// </summary>
    [Serializable]
    public class CardAssetConfiguration
    {
        [SerializeField]
        private CharacterConstants.CardResolution assetResolution;
        [SerializeField]
        private CharacterConstants.CharacterAssetType assetType;

        public CharacterConstants.CardResolution AssetResolution
        {
            get
            {
                return assetResolution;
            }
        }

        public CharacterConstants.CharacterAssetType AssetType
        {
            get
            {
                return assetType;
            }
        }
    }

    /// <summary>
    /// Same shape as the card configuration, but with the cardback enum types.
    /// </summary>
    [Serializable]
    public class CardbackAssetConfiguration
    {
        [SerializeField]
        private CharacterConstants.CardbackResolution assetResolution;
        [SerializeField]
        private CharacterConstants.CardbackAssetType assetType;

        public CharacterConstants.CardbackResolution AssetResolution
        {
            get
            {
                return assetResolution;
            }
        }

        public CharacterConstants.CardbackAssetType AssetType
        {
            get
            {
                return assetType;
            }
        }
    }
}
