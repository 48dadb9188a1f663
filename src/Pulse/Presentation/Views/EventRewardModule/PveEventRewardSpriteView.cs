/*
 * Looks up the sprite for a PvE reward type in the Currency atlas through the inherited sprite
 * cache and passes it to the inherited SetSprite.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.Presentation.Views.Common;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.EventRewardModule
{
    public class PveEventRewardSpriteView : DynamicSpriteController<EventConstants.PveEventRewardType, DynamicSpriteView>
    {
        public void SetPvpEventRewardSprite(EventConstants.PveEventRewardType rewardType)
        {
            SetSprite(GetDynamicCollectionAndSprite(rewardType));
        }

        private Sprite GetDynamicCollectionAndSprite(EventConstants.PveEventRewardType rewardType)
        {
            // Both the atlas tag name and the icon name come from AssetPath, the icon name derived
            // from the reward type.
            var eventRewardSprite =
                _spriteCacheRepository.GetSpriteInAtlasByName(AssetPath.GetSpriteAtlasTagStringName(SpriteAtlasTag
                    .Currency), AssetPath.GetPveEventRewardIconName(rewardType));
            return eventRewardSprite;
        }
    }
}
