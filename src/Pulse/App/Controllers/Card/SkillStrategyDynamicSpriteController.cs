/*
 * Picks a skill-strategy icon sprite from the Skills sprite atlas and applies it through the
 * inherited SetSprite. GetSpriteType maps the integer to a type, the names service gives the icon
 * name for that type, and the sprite cache repository looks that name up in the atlas.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.CardResourcesModel.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Presentation.Views.Common;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Card
{
    public class SkillStrategyDynamicSpriteController : DynamicSpriteController<CharacterConstants.SkillStrategy,
        DynamicSpriteView>
    {
        [Inject] private ICardSpriteNamesService _cardSpriteNamesService;

        private void Start()
        {
            this.Inject();
        }

        private Sprite GetDynamicCollectionAndSprite(int skillStrategy)
        {
            // Injects on demand while the repository is still missing, for example when a sprite
            // is requested before Start has run.
            if (_spriteCacheRepository == null)
            {
                this.Inject();
            }

            var spriteType = GetSpriteType(skillStrategy);
            return _spriteCacheRepository.GetSpriteInAtlasByName(
                AssetPath.GetSpriteAtlasTagStringName(SpriteAtlasTag.Skills),
                _cardSpriteNamesService.GetSkillStrategyIconName(spriteType));
        }

        public void SetSkillStrategyDynamicSprite(int skillStrategy)
        {
            var sprite = GetDynamicCollectionAndSprite(skillStrategy);
            SetSprite(sprite);
        }
    }
}
