/*
 * Fills a scroller cell for one gacha from its cell data: banner background, localized texts,
 * price badge, bonus icon, countdown and a tutorial reference tag. SetData injects once, reads the
 * gacha from the data and starts the setup coroutine, which sets IsLoaded only after the banner
 * sprite has loaded. A click marks the gacha's notification badge as read and passes the cell to
 * the data's click callback.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.NotificationBadges;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.TutorialModule.Constants;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using EnhancedUI.EnhancedScroller;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.SpriteCacheModule;
using BridaFen.Pulse.App;
using BridaFen.Pulse.App.Controllers.Gacha;

namespace BridaFen.Pulse.Presentation.Views.ShopModule {
    public class GachaShopCellView : EnhancedScrollerCellView {
        [SerializeField]
        protected Vector2 cellSize;

        [SerializeField]
        protected Text title;

        [SerializeField]
        protected Text shortDescription;

        [SerializeField]
        protected Text longDescription;

        [SerializeField]
        protected CurrencyDynamicSpriteController currencyIcon;

        [SerializeField]
        protected Text freeLabel;

        [SerializeField]
        protected ProductTypeDynamicSpriteController bonusIcon;

        [SerializeField]
        protected GameObject bonusGroup;

        [SerializeField]
        private TimerController gachaTimeLeftController;

        [SerializeField]
        protected SpriteProxy backgroundSpriteProxy;

        [SerializeField]
        private AffordableGachaCountBadge gachaBadge;

        [SerializeField]
        private AvailableGachaAlertBadge availableGachaBadge;

        [Inject]
        private ILocalizationService _localizationService;

        [Inject]
        private ISpriteCacheRepository _spriteCacheRepository;

        [Inject]
        private IGamerService _gamerService;

        [Inject]
        private INotificationBadgeService _notificationBadgeService;

        private GachaShopCellData cellData;

        private IGamerGacha gamerGacha;

        private bool initialized;

        /// <summary>
        /// False from the start of each setup until the background banner has loaded.
        /// </summary>
        public bool IsLoaded { get; private set; }

        private void Initialize() {
            if (this.initialized == false) {
                this.gameObject.Inject();

                this.initialized = true;
            }
        }

        /// <summary>
        /// Data is cast with as, so data that is not an IGamerGacha leaves gamerGacha null.
        /// </summary>
        public void SetData(GachaShopCellData data) {
            this.Initialize();

            this.cellData = data;
            this.gamerGacha = this.cellData.Data as IGamerGacha;

            this.StartCoroutine(this.SetupUI());
        }

        public Vector2 GetCellSize() {
            return this.cellSize;
        }

        public IGamerGacha GetGamerGacha() {
            return this.gamerGacha;
        }

        /// <summary>
        /// Text fields, the bonus icon and the available badge are null-checked and optional in the
        /// prefab. The background, the price badge and the currency icon are used without a check.
        /// </summary>
        private IEnumerator SetupUI() {
            this.IsLoaded = false;
            this.backgroundSpriteProxy.ChangeAsset(AssetPath.GetGachaBannersAssetBundleName(this.gamerGacha.BgImageId),
                "banner_ab", "banner");

            if (this.title != null) {
                this.title.text = this.LocalizeText(this.gamerGacha.NameLK);
            }

            if (this.shortDescription != null) {
                this.shortDescription.text = this.LocalizeText(this.gamerGacha.GachaDetail.ShortDescLK.ToString());
            }

            if (this.longDescription != null) {
                this.longDescription.text = this.LocalizeText(this.gamerGacha.GachaDetail.LongDescLK.ToString());
            }

            this.SetBadge();

            if (this.bonusIcon != null) {
                this.SetBonusIcon();
            }

            this.UpdateTimeLeft();
            this.UpdateReferenceTag();

            yield return this.StartCoroutine(this.backgroundSpriteProxy.WaitForLoad());
            this.IsLoaded = true;
        }

        private void ClearUI() {
            if (this.title != null) {
                this.title.text = string.Empty;
            }
        }

        /// <summary>
        /// Uses the cheapest offer. A free offer shows the free label and hides the currency icon;
        /// otherwise the currency icon shows that offer's product sprite.
        /// </summary>
        private void SetBadge() {
            IGamerGachaOffer cheapestOffer = this.gamerGacha.GetCheapestOffer();
            this.gachaBadge.Init(cheapestOffer);
            if (cheapestOffer.IsFree) {
                if (this.freeLabel != null) {
                    this.freeLabel.gameObject.SetActive(true);
                }

                this.currencyIcon.gameObject.SetActive(false);
            }
            else {
                if (this.freeLabel != null) {
                    this.freeLabel.gameObject.SetActive(false);
                }

                this.currencyIcon.gameObject.SetActive(true);
                this.currencyIcon.SetCurrencySprite(cheapestOffer.productType, cheapestOffer.ProductId);
            }

            if (this.availableGachaBadge != null) {
                this.availableGachaBadge.InitializeBadgeController(this.gamerGacha.Id);
            }
        }

        /// <summary>
        /// Shows the bonus group when the primary offer has any extras. If exactly one extra has
        /// ShowIcon set and its product type is not 1, that extra's own sprite is used. Otherwise,
        /// including when no extra has ShowIcon set, the multiple sprite is used with the first
        /// extra's product id. For example, extras of types 2 and 4 with only the second flagged
        /// give type 4's sprite.
        /// </summary>
        public void SetBonusIcon() {
            var extras = this.gamerGacha.GetPrimaryOffer().Extras.ToList();
            if (extras != null && extras.Count > 0) {
                this.bonusGroup.SetActive(true);
                this.bonusIcon.gameObject.SetActive(true);
                extras = extras.Where(x => x.ShowIcon).ToList();
                if (extras.Count == 1 && extras[0].ProductType != 1) {
                    var productType = (BankConstants.ProductType) extras[0].ProductType;
                    this.bonusIcon.SetProductSprite(productType,
                        extras[0].ProductId);
                }
                else {
                    var productType = BankConstants.ProductType.MULTIPLE;
                    this.bonusIcon.SetProductSprite(productType,
                        this.gamerGacha.GetPrimaryOffer().Extras[0].ProductId);
                }
            }
            else {
                this.bonusGroup.SetActive(false);
            }
        }

        private void MarkBadgeAsRead() {
            this._notificationBadgeService.SetBadgeVisible(
                BridaFen.Pulse.App.Constants.NotificationBadgeKeys.GachaActiveFormat(this.gamerGacha.Id), false, true);
        }

        /// <summary>
        /// The handler is removed before it may be added again, so a reused cell never holds it
        /// twice. A gacha with no time left hides the timer.
        /// </summary>
        private void UpdateTimeLeft() {
            if (this.gachaTimeLeftController != null && this.gamerGacha != null) {
                var secondsLeft = this.gamerGacha.TimeLeft;
                this.gachaTimeLeftController.gameObject.SetActive(secondsLeft > 0);
                this.gachaTimeLeftController.TimerFinished -= OnGachaTimeOut;
                if (secondsLeft > 0) {
                    this.gachaTimeLeftController.TimerFinished += OnGachaTimeOut;
                    this.gachaTimeLeftController.StartTimer(secondsLeft);
                }
            }
        }

        private void OnGachaTimeOut() { }

        private string LocalizeText(string key) {
            return this._localizationService.GetStringForKey(key);
        }

        /// <summary>
        /// Searches inactive children too, and tags the first button found with a key built from
        /// the gacha's display order.
        /// </summary>
        private void UpdateReferenceTag() {
            var button = this.gameObject.GetComponentInChildren<Button>(true);
            var referenceTag = button.gameObject.GetOrAddComponent<ReferenceTag>();
            referenceTag.Tag = TutorialConstants.ReferenceKeys.GachaListButton(this.gamerGacha.DisplayOrder);
        }

        /// <summary>
        /// The badge is hidden before the click callback runs; a null callback is skipped.
        /// </summary>
        public void HandleOnClick() {
            this.MarkBadgeAsRead();
            if (this.cellData.OnClick != null) {
                this.cellData.OnClick(this);
            }
        }
    }
}
