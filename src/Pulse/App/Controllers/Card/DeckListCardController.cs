/*
 * A reusable scroller cell for deck-building lists. SetData resets the grey-out state and stores
 * the row's data. It then refreshes the card, the attribute highlight, the max-fused effect, the
 * skill counter, the level label and the class-boost tint from that data. The evolvable effect
 * runs as a coroutine that waits for the Animator to initialize before applying its state.
 * OnDisable switches that effect off and restores the scale recorded in Awake, so a recycled cell
 * starts clean. ClickItem forwards button presses to onItemClickedEvent.
 */
using System;
using System.Collections;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.App.DragAndDropFramework.Actors.Controllers;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using BridaFen.Pulse.Domain.GamerModule;
using System.Collections.Generic;

namespace BridaFen.Pulse.App.Controllers.Card
{
    public class DeckListCardController : EnhancedScrollerCellView
    {
        [SerializeField] private BaseCardController baseCardController;
        
        [SerializeField] private SkillCounterView skillCounterView;

        [SerializeField] private CardDragActorController dragActor;

        [SerializeField] private Text levelLabel;
        [SerializeField] private Animator evovableAnimator;
        [SerializeField] private GameObject evovableAnimSprites;

        [SerializeField] private ClassBoostImageColorChanger classBoostColorChanger;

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

        public IGamerDeckSlot GamerDeckSlot { get; set; }

        public CardDragActorController DragActor
        {
            get
            {
                return dragActor;
            }
        }
        
        private bool initialized = false;
        /// <summary>
        /// The Animator's scale is captured in Awake and restored in OnDisable, so any scale the
        /// animation applied is undone when the cell is disabled.
        /// </summary>
        private Vector3 defaultScale;
        /// <summary>
        /// Handle of the running effect coroutine, kept so UpdateVFX can stop a previous run before
        /// starting a new one.
        /// </summary>
        private Coroutine evovableVFXRoutine;

        void Awake()
        {
            defaultScale = evovableAnimator.transform.localScale;
        }

        void Initialize()
        {
            if (!initialized)
            {
                initialized = true;
                gameObject.Inject();
            }
            
            // Runs on every SetData, so a reused cell never keeps the greyed-out look of an
            // earlier row.
            baseCardController.GreyOutCard(false);
        }

        void OnDisable()
        {
            
            // Turning the sprites and Animator off here means a cell reused later shows no effect
            // until UpdateVFX sets it again.
            if (evovableAnimSprites != null)
                evovableAnimSprites.SetActive(false);
            
            if (evovableAnimator != null)
            {
                evovableAnimator.enabled = false;
                evovableAnimator.transform.localScale = defaultScale;
            }
        }

        public void ShowOpacity(bool show)
        {
            baseCardController.ShowOpacity(show);
        }

        private void UpdateLevels(int currentLevel, int maxLevel)
        {
            // For example, currentLevel 12 and maxLevel 40 show "12/40".
            levelLabel.text = currentLevel + "/" + maxLevel;
        }

        private IEnumerator SetEvovableVFXEnable(bool enable)
        {
            // The Animator is switched on before waiting. The loop yields once per frame until
            // isInitialized is true, so the parameter below is set on a ready Animator.
            evovableAnimator.enabled = true;
            while (!evovableAnimator.isInitialized)
            { 
                yield return 0;
            }
            // After the wait, enable sets the final state: false turns the Animator back off and
            // hides the sprites.
            evovableAnimator.enabled = enable;
            evovableAnimSprites.SetActive(enable);
            evovableAnimator.SetBool("IsEvovable", enable);
        }

        public void Clear()
        {
            baseCardController.ClearData();
        }

        public CharacterScrollData CharacterCellData { get; private set; }

        /// <summary>
        /// Called from the SmallList when the scroller wants to update the data for this cell
        /// </summary>
        /// <param name="itemData">The data to display in this cell</param>
        public void SetData(CharacterScrollData itemData)
        {
            Initialize();
            
            CharacterCellData = itemData;

            baseCardController.UpdateCharacter(CharacterCellData.Character);

            // A non-empty sort key highlights the attribute tied to that key. A null or empty key
            // hides any highlight left over from a previous row.
            if(!string.IsNullOrEmpty(CharacterCellData.SortKey))
            {
                baseCardController.ShowAttributeHighlightForCharacterProfileStats(CharacterCellData.SortKey, CharacterCellData.Character);
            }
            else
            {
                baseCardController.HideInfoHighlight();
            }

            // UpdateVFX and UpdateClassBoost read CharacterCellData, so they must run after it is
            // assigned above.
            UpdateVFX();
            
            // Skill points fall back to 0 when no deck slot is bound. Unlike DeckCardController,
            // this always reads Character.SkillCounter.
            int skillPoints = GamerDeckSlot == null ? 0 : GamerDeckSlot.SkillPoints;
            skillCounterView.UpdateView(CharacterCellData.Character.SkillCounter, skillPoints);

            UpdateLevels(CharacterCellData.Character.Level, CharacterCellData.Character.LevelMax);

            UpdateClassBoost();
        }

        public void UpdateClassBoost()
        {
            // Clearing first means a row whose class is not boosted, or that has no ClassBoost at
            // all, shows no tint left from the cell's previous data.
            classBoostColorChanger.Clear();

            if (CharacterCellData.ClassBoost != null)
            {
                // A card matches if its class equals either boosted class. For example, with
                // boosts for classes A and B, an A card is tinted and a C card is not.
                if (CharacterCellData.Character.CardClass == CharacterCellData.ClassBoost.BoostClass1 ||
                    CharacterCellData.Character.CardClass == CharacterCellData.ClassBoost.BoostClass2)
                {
                    classBoostColorChanger.ShowClassBoost();
                }
            }
        }

        public void UpdateVFX()
        {
            // Stopping the old run first keeps two coroutines from both setting the Animator when
            // SetData is called again before the wait ends.
            if (evovableVFXRoutine != null)
                StopCoroutine(evovableVFXRoutine);
            // IsMaxFused decides whether the evolvable effect ends up shown or hidden.
            evovableVFXRoutine = StartCoroutine(SetEvovableVFXEnable(CharacterCellData.Character.IsMaxFused));
        }

        public Action<DeckListCardController> onItemClickedEvent;

        //Triggered by the button
        public void ClickItem()
        {
            if (this.onItemClickedEvent != null)
                this.onItemClickedEvent(this);
        }
    }
}
