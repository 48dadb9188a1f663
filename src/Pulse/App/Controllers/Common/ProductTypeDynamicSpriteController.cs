/*
 * Shows a product icon by loading a sprite named after the product type and item id from the
 * GachaExtras sprite atlas through the base controller's sprite cache repository, then handing it
 * to SetSprite.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Presentation.Views.Common;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class ProductTypeDynamicSpriteController : DynamicSpriteController<BankConstants.ProductType, DynamicSpriteView>
    {
        protected Sprite GetDynamicSprite(BankConstants.ProductType productType, long itemId)
        {
            Sprite result = null;
            result = _spriteCacheRepository.GetSpriteInAtlasByName(AssetPath.GetSpriteAtlasTagStringName(SpriteAtlasTag.GachaExtras), AssetPath.GetGachaExtraIconName(productType, itemId));
            return result;
        }

        public void SetProductSprite(BankConstants.ProductType productType, long itemId)
        {

            if (dynamicSpriteView == null) {
                // Fetched from this GameObject when not assigned, before SetSprite uses the view.
                dynamicSpriteView = gameObject.GetComponent <DynamicSpriteView> ();
            }

            Sprite dynamicSprite = GetDynamicSprite(productType, itemId);

            SetSprite(dynamicSprite);
        }
    }
}
