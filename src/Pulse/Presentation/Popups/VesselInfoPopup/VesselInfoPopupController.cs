/*
 * Lists the characters that match the request's filters in a scrolling popup. Initialize shows a
 * spinner overlay. LoadItems filters the master-data characters into cards and collects a
 * low-resolution full-art descriptor for each, then preloads those as sprites. Once the preload
 * callback fires, the spinner stops and the scroller gets this object as its delegate, so cells
 * are only requested after cards is complete. The delegate methods serve cards: a count, a fixed
 * cell size taken from the prefab, and a bound cell whose click pushes a card details popup.
 */
using BridaFen.ABLib;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Popups.VesselInfo;
using System;
using System.Collections.Generic;
using Zenject;
using UnityEngine;
using BridaFen.Common.Singleton;
using EnhancedUI.EnhancedScroller;

namespace BridaFen.Pulse.Presentation.Popups.VesselInfoPopup
{
    public class VesselInfoPopupController : MonoBehaviour, IEnhancedScrollerDelegate
    {
        /// <summary>
        /// These three values are passed unchanged to the manager's PreloadAssets.
        /// </summary>
        private const int PRELOAD_WAIT_LIMIT = 40;
        private const float PRELOAD_WAIT_TIME = 7f; // in seconds
        private const AssetBundlePriorityType PRELOAD_PRIORITY = AssetBundlePriorityType.High;
        [Inject] private IDataModelService _masterDataService;
        [Inject] private IPopupRequestService _popupRequestService;
        [Inject] private IPopupService _popupService;
        [Inject] private ILoadingService _loadingService;


        [SerializeField] private float cellWidth;
        [SerializeField] private float cellHeight;
        [SerializeField] private EnhancedScroller myScroller;
        [SerializeField] protected EnhancedScrollerCellView cellPrefab;
        private VesselInfo.VesselInfoPopupRequestData data;
        private List<AssetDescriptor> assetsToPreload;
        private List<ICharacter> cards;
        private LoadingType loadingType = LoadingType.SpinnerOverlay;


        private void Awake()
        {
            // Runs injection in Awake so the injected services are set before Initialize uses
            // them.
            this.Inject();
        }

        public void Initialize(VesselInfoPopupRequestData requestData)
        {
            StartLoading();

            // data must be set before LoadItems, which reads the filters from it.
            data = requestData;
            LoadItems(() =>
            {
                StopLoading();

                // The delegate is set only after the preload finishes, so GetNumberOfCells never
                // runs on a null or half-built list.
                myScroller.Delegate = this;
            });
        }

        private void LoadItems(Action onDone)
        {
            var characters = _masterDataService.GetDictionaryMasterDataModel<ICharacter>();

            // A new list is built on each call, so earlier results are discarded.
            cards = new List<ICharacter>();
            if (characters.Count > 0)
            {
                assetsToPreload = new List<AssetDescriptor>();
                var conditionToShow = false;
                foreach (var character in characters)
                {
                    // Starts true for each character, and each active filter ANDs its test in.
                    // With affinity -1, rarity 3 and class 0, a rarity 4 character with a class
                    // passes, while a rarity 2 one fails.
                    conditionToShow = true;
                    //Add Filter
                    if (data.affinityRequirement != -1)
                    {
                        conditionToShow &= (character.Value.Affinity == data.affinityRequirement);
                    }

                    if (data.rarityRequirement != -1)
                    {
                        // Rarity is a minimum rather than an exact match.
                        conditionToShow &= (character.Value.Rarity >= data.rarityRequirement);
                    }

                    // Without a class requirement, every character with a class set is shown
                    if (data.classRequirement > 0)
                    {
                        // A positive class requirement needs an exact class match.
                        conditionToShow &= (character.Value.CardClass == data.classRequirement);
                    }
                    else
                    {
                        conditionToShow &= (character.Value.CardClassEnum != CharacterConstants.CardClass.None);
                    }

                    if (conditionToShow)
                    {
                        RegisterCard(character.Value);
                    }
                }

                // preload assets
                PreloadAssets(assetsToPreload, onDone);
            }
            else
            {
                // With no characters at all, onDone runs at once with cards empty.
                if (onDone != null)
                    onDone();
            }
        }

        private void RegisterCard(ICharacter character)
        {
            // The descriptor is built the same way for every card; only the character Id changes
            // the bundle name.
            var assetPath = new AssetDescriptor(AssetPath.GetCharacterAssetBundleName(character.Id, CharacterConstants.CardResolution.Low_Res),
                                                AssetPath.GetCharacterAssetPathByResolution(CharacterConstants.CardResolution.Low_Res),
                                                AssetPath.GetCharacterAssetName(CharacterConstants.CharacterAssetType.Full));

            assetsToPreload.Add(assetPath);
            cards.Add(character);
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return cards.Count;
        }

        public void Clear()
        {
            // ReloadData makes the scroller ask again, now for zero cells. Before LoadItems has
            // run, cards is null and nothing happens.
            if (cards != null)
            {
                cards.Clear();
                myScroller.ReloadData();
            }
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // The size comes from the prefab's rect: height when vertical, width otherwise. It is
            // the same for every index.
            if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
            {
                var rect = cellPrefab.GetComponent<RectTransform>().rect;
                var cellSize = rect.size;

                return cellSize.y;
            }
            return cellPrefab.GetComponent<RectTransform>().rect.size.x;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // dataIndex indexes cards directly, so it must be below the count from
            // GetNumberOfCells.
            var cardData = cards[dataIndex];

            var cellView = scroller.GetCellView(cellPrefab);
            // cellPrefab must be a VesselInfoPopupCardPrefabController, or this cast throws
            // InvalidCastException.
            var cardCell = (VesselInfoPopupCardPrefabController)cellView;
            cardCell.SetData(cardData);
            // Reused cells get the handler assigned again, replacing any earlier one.
            cardCell.onItemClickedEvent = OnItemClicked;
            return cellView;
        }

        private void OnItemClicked(VesselInfoPopupCardPrefabController controller)
        {
            var request = _popupRequestService.GetCardDetailsPopup("CardDetailsPopup",
                                                                        controller.CardItemData.Id,
                                                                        null,
                                                                        null);
            _popupService.Push(request, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
        }

        protected void StartLoading()
        {
            _loadingService.StartLoading(loadingType);
        }
        protected void StopLoading()
        {
            // Stops the same loading type on all loading systems.
            _loadingService.StopLoading(loadingType, LoadingSystemType.All);
        }

        private void PreloadAssets(List<AssetDescriptor> preloadedAssets, Action doneCb)
        {
            // No progress callback is given; doneCb runs when the manager reports the preload as
            // done.
            Singleton<AssetBundleManager>.instance.PreloadAssets<Sprite>(preloadedAssets, PRELOAD_WAIT_LIMIT, PRELOAD_WAIT_TIME, PRELOAD_PRIORITY, null, doneCb);
        }
    }
}
