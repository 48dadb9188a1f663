/*
 * Puts a condition in front of a Button's existing click handlers. At Start the Button's original
 * onClick event is set aside and replaced by one that checks OnClickedEventCondition. The original
 * listeners run only when the check passes; otherwise OnClickedEventConditionNotMet runs.
 * ConditionalEnergyButtonController uses this to require enough battle or stamina energy. When
 * energy is short, it opens a purchase popup whose callback re-runs the check.
 */
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [RequireComponent(typeof(Button))]
    public class ConditionalButtonController : MonoBehaviour
    {
        [SerializeField]
        private Text label;

        private Button button;

        /// <summary>
        /// Holds the Button's original onClick, with the listeners wired in the inspector or before
        /// Start. It is invoked only when the condition holds.
        /// </summary>
        private Button.ButtonClickedEvent buttonClickedEvent;

        public virtual void OnClickedEventConditionMet()
        {
            this.buttonClickedEvent.Invoke();
        }

        public virtual void OnClickedEventConditionNotMet()
        {
        }

        public virtual bool OnClickedEventCondition()
        {
            return true;
        }

        public string Text
        {
            get
            {
                if (label != null)
                {
                    return label.text;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                if (label != null)
                {
                    label.text = value;
                }
            }
        }

        private void Awake()
        {
            // Cached in Awake so Start can swap the click event whatever order sibling components
            // start in.
            this.button = GetComponent<Button>();
        }

        // Use this for initialization
        private void Start()
        {
            // Listeners added to button.onClick after this swap go onto the new event and fire on
            // every click, bypassing the condition. Gated listeners must be registered before
            // Start.
            this.buttonClickedEvent = this.button.onClick;
            Button.ButtonClickedEvent onClickEvent = new Button.ButtonClickedEvent();
            onClickEvent.AddListener(() => { OnConditionalClickedEvent();});
            this.button.onClick = onClickEvent;
        }

        protected void OnConditionalClickedEvent()
        {
            // A null saved event, meaning Start has not run, is treated like a failed condition
            // and takes the not-met path.
            if (OnClickedEventCondition() && this.buttonClickedEvent != null)
            {
                OnClickedEventConditionMet();
            }
            else
            {
                OnClickedEventConditionNotMet();
            }
        }
    }

    /// <summary>
    /// Gates the button on the player's current energy of the configured type. SetEnergyPrice must
    /// be called to set the type and cost before clicks are checked.
    /// </summary>
    public class ConditionalEnergyButtonController : ConditionalButtonController
    {
        [Inject]
        private IGamerService gamerService;

        [Inject]
        private IPopupRequestService _popupRequestService;

        [Inject]
        private IPopupService _popupService;

        [Inject]
        private IPurchaseInfoFactory _purchaseInfoFactory;

        [Inject]
        private ILocalizationService _localizationService;

        [SerializeField]
        private EnergyPriceController itemPriceLabelController;

        [SerializeField]
        private string quitButtonLocKey;

        private Const.EnergyType energyType;

        private int cost;

        /// <summary>
        /// Reads the energy pool that matches energyType and compares it to cost. For example, 3
        /// battle energy against a cost of 5 gives false. For any other type the current energy
        /// stays 0, so only a cost of 0 or less passes.
        /// </summary>
        public override bool OnClickedEventCondition()
        {
            int currentEnergy = 0;

            switch (energyType)
            {
                case Const.EnergyType.Battle:
                    currentEnergy = gamerService.GetGamerCurrentBattleEnergy();
                    break;
                case Const.EnergyType.Stamina:
                    currentEnergy = gamerService.GetGamerCurrentEnergy();
                    break;
                default:
                    break;
            }
            return currentEnergy >= cost;
        }

        /// <summary>
        /// Builds purchase info for the matching energy type. For any other type nothing is shown.
        /// </summary>
        public override void OnClickedEventConditionNotMet()
        {
            Presentation.Views.Utils.UIPurchaseInfo purchaseInfo = null;

            switch (energyType)
            {
                case Const.EnergyType.Battle:
                    purchaseInfo = _purchaseInfoFactory.Create(Domain.PurchaseModule.Constants.PurchaseConstants.PurchaseTypes.BATTLE_ENERGY);
                    break;
                case Const.EnergyType.Stamina:
                    purchaseInfo = _purchaseInfoFactory.Create(Domain.PurchaseModule.Constants.PurchaseConstants.PurchaseTypes.STAMINA);
                    break;
                default:
                    break;
            }

            if (purchaseInfo != null)
            {
                purchaseInfo.QuitButtonText = quitButtonLocKey;
                BridaFen.MVP.Popups.Messages.PopupRequestModel purchasePopup = _popupRequestService.GetPurchasePopup("PurchasePopup", purchaseInfo,
                    () => { OnConditionalClickedEvent(); });
                _popupService.Push(purchasePopup, Pulse.App.LoadingModule.LoadingType.TimeBasedSpinnerOverlay, false, false, null);
            }
        }

        /// <summary>
        /// A positive cost configures the price label. A cost of 0 or less hides the label's
        /// GameObject instead.
        /// </summary>
        public void SetEnergyPrice(Const.EnergyType energyType,  int cost)
        {
            this.cost = cost;
            this.energyType = energyType;

            if (this.itemPriceLabelController != null)
            {
                if (cost > 0)
                {
                    this.itemPriceLabelController.Configure(energyType, cost);
                }
                else
                {
                    this.itemPriceLabelController.gameObject.SetActive(false);
                }
            }
        }
    }
}
