/*
 * Builds UIRewardInfo display records for rewards from several sources: reward descriptions,
 * reward models, shop items, gifts, gacha results and research effects. Each Create overload
 * copies quantity and type, then a per-type setter fills Name, sometimes Desc, and a visual
 * Transform. That visual comes from one of four view pools (image, card, essence, rune), and its
 * TransformId records which pool it came from. When no case makes a visual, a fresh empty
 * GameObject tagged None is used instead. ReturnObject reads the tag to give pooled views back to
 * their pool and to destroy empty objects.
 */
using System;
using BridaFen.Pulse.App.Tools.Pools;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using BridaFen.Pulse.Presentation.Views.Utils;
using BridaFen.Pulse.Domain.RewardsModule.Constants;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.GamerControllers;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.ResearchModule.Constants;
using IEssenceService = BridaFen.Pulse.Domain.EssenceModule.Service.IEssenceService;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.RuneModule;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.RuneModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using IRuneService = BridaFen.Pulse.Domain.RuneModule.Services.IRuneService;

namespace BridaFen.Pulse.App.Factories
{
    public class RewardInfoFactory : IRewardInfoFactory
    {
        private readonly ICharacterService _characterService;
        private readonly IRuneService _runeService;
        private readonly IEssenceService _essenceService;
        private readonly IDataModelService _datamodelService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Views handed out by these pools stay owned by them; UIRewardInfo.TransformId records
        /// which pool a record's Transform belongs to.
        /// </summary>
        private readonly ImageViewPool _imageViewPool;
        private readonly EssencePool _essenceViewPool;
        private readonly CardPool _cardViewPool;
        private readonly RunePool _runeViewPool;
        
        /// <summary>
        /// Stored as an int in UIRewardInfo.TransformId. None marks a one-off empty GameObject that
        /// ReturnObject destroys rather than pools.
        /// </summary>
        public enum TransformType
        {
            None = 0,
            Image = 1,
            Card = 2,
            Rune = 3,
            Essence = 4,
        }

        public RewardInfoFactory(ImageViewPool imageViewPool, EssencePool essenceViewPool, CardPool cardViewPool, RunePool runeViewPool, ICharacterService characterService, IRuneService runeService, IEssenceService essenceService, IDataModelService datamodelService, ILocalizationService localizationService)
        {
            _imageViewPool = imageViewPool;
            _essenceViewPool = essenceViewPool;
            _cardViewPool = cardViewPool;
            _runeViewPool = runeViewPool;
            _characterService = characterService;
            _runeService = runeService;
            _essenceService = essenceService;
            _datamodelService = datamodelService;
            _localizationService = localizationService;
            // The pools are configured and initialized here, before any Create call can draw views
            // from them.
            Setup();
        }

        /// <summary>
        /// AutoIncreasePool is set on each of the four pools before that pool's InitPool call.
        /// </summary>
        private void Setup()
        {
            _imageViewPool.AutoIncreasePool = true;
            _imageViewPool.InitPool();
            _essenceViewPool.AutoIncreasePool = true;
            _essenceViewPool.InitPool();
            _cardViewPool.AutoIncreasePool = true;
            _cardViewPool.InitPool();
            _runeViewPool.AutoIncreasePool = true;
            _runeViewPool.InitPool();
        }

        /// <summary>
        /// Quantity is copied first, then the reward-type dispatch runs; RewardType is not assigned
        /// in this overload.
        /// </summary>
        public UIRewardInfo Create(IRewardDescription rewardDescription)
        {
            UIRewardInfo uiRewardInfo = new UIRewardInfo();
            uiRewardInfo.Quantity = rewardDescription.Quantity;
            SetRewardInfoValuesByRewardDescription(rewardDescription, uiRewardInfo);
            // This runs after the dispatch, so the localized description replaces any Desc an item
            // lookup wrote. For example, a GOLD reward shows this text and not the item's own
            // description.
            uiRewardInfo.Desc = _localizationService.GetStringForKey(rewardDescription.Desc.GetLocalizationKey());
            return uiRewardInfo;
        }
        
        /// <summary>
        /// LocalizedDescription is assigned last, so it replaces any Desc set by the item, essence
        /// or card back setters.
        /// </summary>
        public UIRewardInfo Create(IReward rewardModel)
        {
            UIRewardInfo uiRewardInfo = new UIRewardInfo();
            uiRewardInfo.Quantity = rewardModel.Quantity;
            uiRewardInfo.RewardType = rewardModel.ProductTypeEnum;
            SetRewardInfoValuesByProduct(rewardModel.ProductTypeEnum, rewardModel.ProductId, uiRewardInfo);
            uiRewardInfo.Desc = rewardModel.LocalizedDescription;
            return uiRewardInfo;
        }

        public UIRewardInfo Create(IGamerShopItem shopItemModel)
        {
            UIRewardInfo uiRewardInfo = new UIRewardInfo();
            uiRewardInfo.Quantity = shopItemModel.Quantity;
            uiRewardInfo.RewardType = shopItemModel.ProductType;
            SetRewardInfoValuesByProduct(shopItemModel.ProductType, shopItemModel.ProductId, uiRewardInfo);
            // The shop display name replaces the product's own Name. Desc keeps whatever the
            // product setter wrote, if anything.
            uiRewardInfo.Name = shopItemModel.ItemShop.LocalizedDisplayName;
            return uiRewardInfo;
        }

        public UIRewardInfo Create(IGamerGift giftModel)
        {
            UIRewardInfo uiRewardInfo = new UIRewardInfo();
            uiRewardInfo.Quantity = giftModel.Quantity;
            uiRewardInfo.RewardType = giftModel.ProductTypeEnum;
            // For gifts the product id is taken from giftModel.Value, and Desc comes from treating
            // the gift's Msg as a localization key.
            SetRewardInfoValuesByProduct(giftModel.ProductTypeEnum, giftModel.Value, uiRewardInfo);
            uiRewardInfo.Desc = _localizationService.GetStringForKey(giftModel.Msg);
            return uiRewardInfo;
        }

        public UIRewardInfo Create(IRewardResult gachaResult)
        {
            UIRewardInfo uiRewardInfo = new UIRewardInfo();
            uiRewardInfo.Quantity = gachaResult.Quantity;
            uiRewardInfo.RewardType = gachaResult.ProductTypeEnum;
            SetRewardInfoValuesByProduct(gachaResult.ProductTypeEnum, gachaResult.ProductId, uiRewardInfo);
            // Every gacha result gets the same fixed localized title as its Desc, regardless of
            // product.
            uiRewardInfo.Desc = _localizationService.GetStringForKey("loc_battle_result_rewards_title");

            return uiRewardInfo;
        }

        public UIRewardInfo Create(ResearchConstants.EffectType researchEffectType, int researchEffectParam)
        {
            UIRewardInfo uiRewardInfo = new UIRewardInfo();
            // researchEffectParam becomes Quantity only for the energy and inventory effect types.
            // The visual is always a pooled image built from the effect's icon.
            SetResearchEffectInfoValues(researchEffectType, researchEffectParam, uiRewardInfo);
            uiRewardInfo.Desc = _localizationService.GetStringForKey("loc_battle_result_rewards_title");
            if (uiRewardInfo.Transform == null)
            {
                uiRewardInfo.Transform = GetEmptyTransform();
                uiRewardInfo.TransformId = (int)TransformType.None;
            }
            return uiRewardInfo;
        }

        public void ReturnObject(UIRewardInfo rewardInfo)
        {
            // A record with no visual is ignored. Both branches below clear Transform, so a second
            // call on the same record also does nothing.
            if (rewardInfo.Transform == null)
            {
                return;
            }
            // TransformId selects the owning pool. Any other id, such as None for an empty
            // GameObject, is destroyed and cleared so the step below is skipped.
            switch ((TransformType)rewardInfo.TransformId)
            {
                case TransformType.Image:
                    _imageViewPool.ReturnObject(rewardInfo.Transform.gameObject);
                    break;
                case TransformType.Card:
                    _cardViewPool.ReturnObject(rewardInfo.Transform.gameObject);
                    break;
                case TransformType.Essence:
                    _essenceViewPool.ReturnObject(rewardInfo.Transform.gameObject);
                    break;
                case TransformType.Rune:
                    _runeViewPool.ReturnObject(rewardInfo.Transform.gameObject);
                    break;
                default:
                    UnityEngine.Object.Destroy(rewardInfo.Transform.gameObject);
                    rewardInfo.Transform = null;
                    break;
            }
            // Only pooled views reach here. Each one is deactivated after its pool takes it back,
            // and the record drops the reference.
            if (rewardInfo.Transform != null)
            {
                rewardInfo.Transform.gameObject.SetActive(false);
                rewardInfo.Transform = null;
            }
        }

        #region Private Methods

        /// <summary>
        /// ShowQuantity is always on for description-based rewards. XP and EP use images; GOLD and
        /// PRODUCT go through the product setters.
        /// </summary>
        private void SetRewardInfoValuesByRewardDescription(IRewardDescription rewardDescription, UIRewardInfo rewardUiInfo)
        {
            rewardUiInfo.ShowQuantity = true;
            switch (rewardDescription.RewardType)
            {
                case RewardsConstants.RewardType.XP:
                    SetXpInfoValues(rewardUiInfo);
                    break;
                case RewardsConstants.RewardType.EP:
                    SetEpInfoValues(rewardUiInfo);
                    break;
                case RewardsConstants.RewardType.GOLD:
                    // Gold is shown through the master-data item with the fixed id 1, so it takes
                    // that item's name, description and icon.
                    SetItemInfoValues(1L, rewardUiInfo);
                    break;
                case RewardsConstants.RewardType.PRODUCT:
                    // The payload is read as a ProductPayload and sent through the same product
                    // dispatch used by the other Create overloads.
                    SetRewardInfoValuesByProductPayload(rewardDescription.GetPayload<ProductPayload>(), rewardUiInfo);
                    break;
            }
            // This fallback catches reward types with no case. A PRODUCT reward never reaches it,
            // because the product dispatch already fills Transform.
            if (rewardUiInfo.Transform == null)
            {
                rewardUiInfo.Transform = GetEmptyTransform();
                rewardUiInfo.TransformId = (int)TransformType.None;
            }
        }

        private void SetRewardInfoValuesByProductPayload(IProductPayload productPayload, UIRewardInfo rewardUiInfo)
        {
            SetRewardInfoValuesByProduct(productPayload.ProductType, productPayload.ProductId, rewardUiInfo);
        }

        /// <summary>
        /// Product types with no case get only ShowQuantity and the empty-object fallback below,
        /// tagged None so that ReturnObject destroys the object.
        /// </summary>
        private void SetRewardInfoValuesByProduct(BankConstants.ProductType productType, long productId, UIRewardInfo rewardUiInfo)
        {
            rewardUiInfo.ShowQuantity = true;
            switch (productType)
            {
                case BankConstants.ProductType.ITEM:
                    SetItemInfoValues(productId, rewardUiInfo);
                    break;
                case BankConstants.ProductType.EVBERA:
                    SetEVBERAInfoValues(productId, rewardUiInfo);
                    break;
                case BankConstants.ProductType.CHARACTER:
                    SetCharacter(productId, rewardUiInfo);
                    break;
                case BankConstants.ProductType.ESSENCE:
                    SetEssence(productId, rewardUiInfo);
                    break;
                case BankConstants.ProductType.RUNE:
                    SetRunes(productId, rewardUiInfo);
                    break;
                case BankConstants.ProductType.CARDBACK:
                    SetCardBack(productId, rewardUiInfo);
                    break;
            }
            if (rewardUiInfo.Transform == null)
            {
                rewardUiInfo.Transform = GetEmptyTransform();
                rewardUiInfo.TransformId = (int)TransformType.None;
            }
        }
        
        private void SetResearchEffectInfoValues(ResearchConstants.EffectType researchEffectType, int researchEffectParam, UIRewardInfo rewardUiInfo)
        {
            rewardUiInfo.Name = _localizationService.GetStringForKey(researchEffectType.GetLocalizationKey());
            // Name and an image are set for every effect type before the switch, so this record
            // always has an Image visual.
            rewardUiInfo.Transform = GetImageTransform(researchEffectType.GetIconName());
            rewardUiInfo.TransformId = (int)TransformType.Image;
            switch (researchEffectType)
            {
                // REWARD effects hide the quantity. Effect types with no case leave Quantity and
                // ShowQuantity untouched.
                case ResearchConstants.EffectType.REWARD:
                    rewardUiInfo.ShowQuantity = false;
                    break;
                case ResearchConstants.EffectType.ENERGY:
                case ResearchConstants.EffectType.PVP_ENERGY:
                case ResearchConstants.EffectType.INVENTORY_CHAR:
                case ResearchConstants.EffectType.INVENTORY_GEAR:
                case ResearchConstants.EffectType.INVENTORY_SOUL:
                    rewardUiInfo.Quantity = researchEffectParam;
                    rewardUiInfo.ShowQuantity = true;
                    break;
            }
        }

        /// <summary>
        /// XP and EP follow the same pattern: the name comes from the reward type's localization
        /// key, and the icon from its icon name, shown as a pooled image.
        /// </summary>
        private void SetXpInfoValues(UIRewardInfo rewardUiInfo)
        {
            rewardUiInfo.Name = _localizationService.GetStringForKey(RewardsConstants.RewardType.XP.GetLocalizationKey());
            rewardUiInfo.Transform = GetImageTransform(RewardsConstants.RewardType.XP.GetIconName());
            rewardUiInfo.TransformId = (int)TransformType.Image;
        }

        private void SetEpInfoValues(UIRewardInfo rewardUiInfo)
        {
            rewardUiInfo.Name = _localizationService.GetStringForKey(RewardsConstants.RewardType.EP.GetLocalizationKey());
            rewardUiInfo.Transform = GetImageTransform(RewardsConstants.RewardType.EP.GetIconName());
            rewardUiInfo.TransformId = (int)TransformType.Image;
        }

        private void SetItemInfoValues(long productId, UIRewardInfo rewardUiInfo)
        {
            // Name, Desc and icon are all taken from the master-data item with this id.
            IItem item = _datamodelService.GetMasterDataModelEntryById<IItem>(productId);
            rewardUiInfo.Name = item.LocalizedName;
            rewardUiInfo.Desc = item.LocalizedDesc;
            rewardUiInfo.Transform = GetImageTransform(item.IconString);
            rewardUiInfo.TransformId = (int)TransformType.Image;
        }

        private void SetEVBERAInfoValues(long productId, UIRewardInfo rewardUiInfo)
        {
            // The name key and icon are both derived from the product id by the
            // GamerConstants.ItemIds helpers, with no master-data lookup.
            rewardUiInfo.Name = _localizationService.GetStringForKey(GamerConstants.ItemIds.GetEVBERALocalizationKey(productId));
            rewardUiInfo.Transform = GetImageTransform(GamerConstants.ItemIds.GetEVBERAIconName(productId));
            rewardUiInfo.TransformId = (int)TransformType.Image;
        }

        private void SetCharacter(long productId, UIRewardInfo rewardUiInfo)
        {
            var characterModel = _characterService.GetCharacterById(productId);
            rewardUiInfo.Name = characterModel.LocalizedName;
            // The controller sits on the pooled GameObject itself, so its transform.gameObject is
            // what ReturnObject later gives back to the card pool.
            AbstractCardController cardController = _cardViewPool.GetObject().GetComponent<AbstractCardController>();
            // ForceInject is called before the view receives its model. The essence and rune
            // setters use the same order.
            cardController.ForceInject();
            cardController.UpdateCharacter(characterModel);
            rewardUiInfo.Transform = cardController.transform;
            rewardUiInfo.TransformId = (int)TransformType.Card;
        }

        private void SetEssence(long productId, UIRewardInfo rewardUiInfo)
        {
            ISouls souls = _essenceService.GetEssenceModelById(productId);
            rewardUiInfo.Name = souls.LocalizedName;
            rewardUiInfo.Desc = souls.LocalizedDescription;
            // As with cards, the component is taken from the pooled GameObject, so the Essence tag
            // returns that same object to the essence pool.
            BaseEssenceView essenceView = _essenceViewPool.GetObject().GetComponent<BaseEssenceView>();
            essenceView.ForceInject();
            essenceView.Init(souls);
            rewardUiInfo.Transform = essenceView.transform;
            rewardUiInfo.TransformId = (int)TransformType.Essence;
        }

        private void SetRunes(long productId, UIRewardInfo rewardUiInfo)
        {
            var runeModel = _runeService.GetRuneModel(productId);
            rewardUiInfo.Name = runeModel.LocalizedName;
            // The rune model supplies only Name. The pooled rune cell is initialised with the
            // model and tagged Rune for return.
            RuneCellController runeView = _runeViewPool.GetObject().GetComponent<RuneCellController>();
            runeView.ForceInject();
            runeView.Init(runeModel);
            rewardUiInfo.Transform = runeView.transform;
            rewardUiInfo.TransformId = (int)TransformType.Rune;
        }

        private void SetCardBack(long productId, UIRewardInfo rewardUiInfo)
        {
            ICardBacks cardBackModel = _datamodelService.GetMasterDataModelEntryById<ICardBacks>(productId);
            rewardUiInfo.Name = cardBackModel.LocalizedName;
            rewardUiInfo.Desc = cardBackModel.LocalizedDesc;
            // The icon is the fixed CARDBACK product-type icon, so every card back shows the same
            // image. Only Name and Desc vary with the id.
            rewardUiInfo.Transform = GetImageTransform(BankConstants.ProductType.CARDBACK.GetIconName());
            rewardUiInfo.TransformId = (int) TransformType.Image;
        }
        
        private UnityEngine.Transform GetImageTransform(string imageName)
        {
            // Resources.Load returns null when no sprite matches the name, and that null is still
            // assigned to the image.
            return GetImageTransform(UnityEngine.Resources.Load<UnityEngine.Sprite>(imageName));
        }
        
        private UnityEngine.Transform GetImageTransform(UnityEngine.Sprite sprite)
        {
            // The view is activated after its sprite is set. Callers tag the returned transform as
            // Image so it goes back to the image pool.
            ImageView imageView = _imageViewPool.GetObject().GetComponent<ImageView>();
            imageView.Image.sprite = sprite;
            imageView.gameObject.SetActive(true);
            return imageView.transform;
        }

        private UnityEngine.Transform GetEmptyTransform()
        {
            // A new, unpooled GameObject is created on each call. ReturnObject destroys it because
            // callers tag it None.
            return new UnityEngine.GameObject("EmptyReward").transform;
        }
        
        #endregion
    }
}
