/*
 * Small stat-row variant that sets its icon by sprite name through a SpriteSelector and tints a
 * separate Image.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.UI.Presentation;
using UnityEngine;
using UnityEngine.UI;
using Constants = BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class CardSmallAttributeController : BaseCardAttributeController
    {
        [SerializeField] private SpriteSelector spriteSelector;
        [SerializeField] private Image image;
        
        /// <summary>
        /// The icon name depends on the stat type and on hasVessel. If the selector is missing or
        /// the name is null or empty, the sprite already shown stays.
        /// </summary>
        protected override void SetupStatIcon(Constants.StatsType statType, bool hasVessel)
        {
            var iconName = AssetPath.GetStatSpriteCollectionIconAssetName(statType, hasVessel);
            
            if(spriteSelector != null && !string.IsNullOrEmpty(iconName))
            {
                spriteSelector.spriteName = iconName;
            }
        }
        
        /// <summary>
        /// The tint is skipped when no Image is assigned.
        /// </summary>
        protected override void SetStatIconColor(Color color)
        {
            if(image != null)
            {
                image.color = color;
            }
        }
    }
}
