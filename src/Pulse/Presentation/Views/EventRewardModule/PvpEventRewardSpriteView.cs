/*
 * Looks up a reward icon by name in the Currency atlas through the inherited sprite cache and
 * passes it to SetSprite.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.Presentation.Views.Common;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.EventRewardModule
{
    public class PvpEventRewardSpriteView : DynamicSpriteController<EventConstants.PvpEventRewardType, DynamicSpriteView>
    {
        public void SetPvpEventRewardSprite(string iconName)
        {
            SetSprite(GetDynamicCollectionAndSprite(iconName));
        }

        private Sprite GetDynamicCollectionAndSprite(string iconName)
        {
            // The name is used as given, with no mapping from a reward type.
            return _spriteCacheRepository.GetSpriteInAtlasByName(AssetPath.GetSpriteAtlasTagStringName(SpriteAtlasTag.Currency), iconName);
        }
    }
}
