/*
 * A reusable scroller cell that shows one character card in a collection list. SetData injects
 * dependencies once, stores the cell data and hands a new card model built from its character to
 * the wrapped BaseCardController. ClickItem forwards button presses to whoever subscribed to
 * onItemClickedEvent. The asset type and resolution properties read and write that wrapped
 * controller directly.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Card
{
    public class CollectionCardController : EnhancedScrollerCellView
    {
        [SerializeField] private BaseCardController baseCardController;

        public CharacterConstants.CharacterAssetType AssetType
        {
            get { return baseCardController.AssetType; }
            set { baseCardController.AssetType = value; }
        }
        
        public CharacterConstants.CardResolution AssetResolution
        {
            get { return baseCardController.AssetResolution; }
            set { baseCardController.AssetResolution = value; }
        }
        
        /// <summary>
        /// Guards Initialize so the GameObject is injected only on the first SetData, even though
        /// scroller cells are reused for many rows.
        /// </summary>
        private bool initialized = false;
        
        private ICharacter character;

        void Initialize()
        {
            if (!initialized)
            {
                initialized = true;
                gameObject.Inject();
            }
        }

        public CharacterScrollData CharacterCellData { get; private set; }

        /// <summary>
        /// Called from the SmallList when the scroller wants to update the data for this cell
        /// </summary>
        /// <param name="itemData">The data to display in this cell</param>
        public void SetData(CharacterScrollData itemData)
        {
            // Injection is tied to the first data assignment rather than to a Unity callback;
            // later calls skip it through the initialized flag.
            Initialize();
            
            CharacterCellData = itemData;

            // A new model is built on every call, so a recycled cell fully replaces the character
            // it showed before.
            var cardModel = new ControllerModels.BaseCardControllerModel(CharacterCellData.Character);
            baseCardController.Initialize(cardModel);
        }
        
        /// <summary>
        /// Null when nobody subscribed, in which case ClickItem does nothing.
        /// </summary>
        public Action<CollectionCardController> onItemClickedEvent;
        
        //Triggered by the button
        public void ClickItem()
        {
            if (this.onItemClickedEvent != null)
                this.onItemClickedEvent(this);
        }
    }

}
