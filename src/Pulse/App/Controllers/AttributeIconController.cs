/*
 * Resolves the icon sprite for a character stat and hands it, along with tint changes, to the
 * AttributeIconView on the same GameObject. The stat value is cast to int and mapped through
 * GetSpriteType. The result is combined with the enhanced flag to build a sprite name, which is
 * looked up in the stats UI atlas.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;

namespace BridaFen.Pulse.App.Controllers
{
    [RequireComponent(typeof(AttributeIconView))]
    public class AttributeIconController : DynamicSpriteController<CharacterConstants.StatsType, AttributeIconView>
    {
        private AttributeIconView attributeIconView;

        /// <summary>
        /// Selects the enhanced icon variant in the name lookup. It is read on every
        /// GetDynamicSprite call, so set it before calling SetAttributeIconSprite.
        /// </summary>
        public bool enhanced;

        /// <summary>
        /// Fetches the sibling view on first use and caches it, and RequireComponent keeps one
        /// attached to the GameObject.
        /// </summary>
        private AttributeIconView AttributeIconView
        {
            get
            {
                if (attributeIconView == null)
                {
                    attributeIconView = GetComponent<AttributeIconView>();
                }

                return attributeIconView;
            }
        }

        protected override Sprite GetDynamicSprite(long spriteTypeValue)
        {
            Sprite spriteInAtlasByName = _spriteCacheRepository.GetSpriteInAtlasByName(
                AssetPath.GetSpriteAtlasTagStringName(SpriteAtlasTag.StatsUI),
                AssetPath.GetAttributeIconName(
                    GetSpriteType((int) spriteTypeValue),
                    enhanced
                )
            );
            return spriteInAtlasByName;
        }

        public override void SetColor(Color newColor)
        {
            AttributeIconView.SetColor(newColor);
        }

        public void SetAttributeIconSprite(int attributeValue)
        {
            Sprite dynamicSprite = GetDynamicSprite(attributeValue);
            // A missing sprite leaves the current icon as it was instead of blanking it.
            if (dynamicSprite)
            {
                AttributeIconView.Init(dynamicSprite);
            }
        }
    }
}
