/*
 * A scroller cell for one essence. InitWithModel shows the name and passes the model to
 * BaseEssenceView. Init also stores the owned profile, the tap callback and the owned count. The
 * background switches between selectedColor and the colour captured in Awake. SetSacrified shows
 * the sacrificed label and hides the amount. Taps pass the profile id and the cell to the
 * callback.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Localizaton;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using EnhancedUI.EnhancedScroller;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
    public class EssenceCellController : EnhancedScrollerCellView
    {
        [SerializeField]
        private LocalizationController cardTitle;

        [SerializeField]
        private GameObject sacrificedLabel;

        [SerializeField]
        private Color selectedColor;

        [SerializeField]
        private Image backgroundImage;

        [SerializeField]
        private BaseEssenceView essenceView;

        [SerializeField]
        private NumberTextController amountLabel;

        [SerializeField]
        private GameObject amountGameObject;

        private IGamerSoul essenceProfile;

        private Color originalColor;

        private Action<long, EssenceCellController> onCardTapped;

        public CharacterConstants.CardResolution AssetResolution { get; set; }

        public CharacterConstants.CharacterAssetType AssetType { get; set; }

        void Awake()
        {
            if (backgroundImage != null)
            {
                // Captured once so UnSelect can restore it. If Awake has not run, the restore
                // colour is the default Color.
                originalColor = backgroundImage.color;
            }
        }

        public void InitWithModel(ISouls essenceModel, bool equipped = false)
        {
            if (cardTitle != null)
            {
                cardTitle.SetText(essenceModel.LocalizedName);
            }

            essenceView.Init(essenceModel);

            // Both branches call UpdateAmount. A cell built only through InitWithModel has no
            // essenceProfile, so its amount is left unchanged.
            if (equipped)
            {
                Select();
            }
            else
            {
                UnSelect();
            }
        }

        public void Init(IGamerSoul essenceProfile, bool equipped, Action<long, EssenceCellController> onCardTapped = null)
        {
            // The profile is stored before InitWithModel, because Select and UnSelect call
            // UpdateAmount, which reads it.
            this.essenceProfile = essenceProfile;
            this.onCardTapped = onCardTapped;

            InitWithModel(essenceProfile.SoulsModel, equipped);
            UpdateAmount();
        }

        public void OnTap()
        {
            // Without a callback, taps are ignored.
            if (onCardTapped != null)
            {
                onCardTapped(essenceProfile.Id, this);
            }
        }

        public void UpdateAmount()
        {
            if (amountLabel != null && essenceProfile != null)
            {
                amountLabel.Value = essenceProfile.Num;
            }
        }

        public void Select()
        {
            if (backgroundImage != null)
            {
                backgroundImage.color = selectedColor;
            }

            UpdateAmount();
        }

        public void UnSelect()
        {
            if (backgroundImage != null)
            {
                backgroundImage.color = originalColor;
            }

            UpdateAmount();
        }

        /// <summary>
        /// Uses the same colour as Select, but also hides the amount and shows the sacrificed
        /// label. Later calls to Select or UnSelect do not undo those two changes.
        /// </summary>
        public void SetSacrified()
        {
            if (backgroundImage != null)
            {
                backgroundImage.color = selectedColor;
            }

            if (sacrificedLabel != null)
            {
                sacrificedLabel.SetActive(true);
            }

            if (amountGameObject != null)
            {
                amountGameObject.SetActive(false);
            }
        }
    }
}
