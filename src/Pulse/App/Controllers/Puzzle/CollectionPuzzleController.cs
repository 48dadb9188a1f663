/*
 * Feeds the gamer's sorted puzzle collection into an EnhancedScroller as same-sized "cell" items
 * and opens the puzzle scene when one is clicked. Start builds the list once. OnEnable
 * re-registers the collection-update listener, rebuilds the list if Reset was called, and
 * refreshes from the current collection; OnDisable unregisters the listener. Collection updates
 * from the data model service rebuild the item list and reload the scroller while it is active.
 * The click guard stays set until the next OnEnable, so only one navigation starts per visit.
 */
using BridaFen.Pulse.Presentation.Views.PuzzleModule;
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using Zenject;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;
using System;

namespace BridaFen.Pulse.App.Controllers.Puzzle
{
    public class CollectionPuzzleController : MonoBehaviour, IEnhancedScrollerDelegate
    {
        [Inject]
        private ISceneRequestService _sceneRequestService;
        [Inject]
        private IScreenNavigationService _screenNavigationService;
        [Inject]
        private IGamerService _gamerService;
        [Inject]
        private IDataModelService _dataModelService;

        #region PUBLIC & SERIALIZABLE ATTRIBUTES

        [SerializeField]
        protected EnhancedScroller myScroller;
        [SerializeField]
        protected List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();
        [SerializeField]
        private Canvas canvas;

        #endregion


        #region PRIVATE ATTRIBUTES

        /// <summary>
        /// One entry per puzzle, in the same order as puzzleList; each entry's index points into
        /// that list.
        /// </summary>
        private List<PuzzleItemData> itemDataList;

        private List<IGamerPuzzle> puzzleList;

        /// <summary>
        /// Set on the first click and cleared only in OnEnable, so further clicks are ignored until
        /// the component is enabled again.
        /// </summary>
        private bool proccessingClickedItem = false;

        /// <summary>
        /// Set by Reset so the next OnEnable runs a full Initialize, including jumping back to the
        /// top.
        /// </summary>
        private bool reloading = false;

        private bool initialized = false;
        #endregion

        #region MAIN METHODS
        private void Start()
        {
            Initialize();
        }

        private void OnEnable()
        {
            if (canvas != null) canvas.gameObject.SetActive(true);

            proccessingClickedItem = false;
            // The service is null until injection; the first registration comes through the
            // PostInject call instead.
            if (_dataModelService != null)
            {
                SetupListeners();
            }

            // On the very first enable initialized is still false, so Start does the first build.
            if (initialized && reloading)
            {
                Initialize();
            }

            if (initialized && _gamerService != null)
            {
                IGamerCollection collection = _gamerService.GetGamerCollection();
                UpdateList(collection);
            }
        }

        public void OnDisable()
        {
            if (canvas != null) canvas.gameObject.SetActive(false);

            if (_dataModelService != null)
            {
                _dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamerCollection>(HandleGamerCollectionUpdated);
            }
        }

        [PostInject]
        private void SetupListeners()
        {
            // Unregistering before registering keeps repeated calls from OnEnable and PostInject
            // from adding the handler twice.
            if (gameObject.activeInHierarchy)
            {
                _dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamerCollection>(HandleGamerCollectionUpdated);
                _dataModelService.RegisterServerDataModelOnUpdateHandler<IGamerCollection>(HandleGamerCollectionUpdated);
            }
        }

        public void Reset()
        {
            reloading = true;
        }

        private void Initialize()
        {
            // Jumps to the top before the list is rebuilt, so the rebuilt list is shown from its
            // first item.
            myScroller.JumpToDataIndex(0);
            IGamerCollection gamerCollection = _gamerService.GetGamerCollection();
            CreatePuzzleItemDataList(gamerCollection);
            // The delegate is set after the list exists, so the scroller's callbacks always find
            // itemDataList.
            myScroller.Delegate = this;
            reloading = false;
            initialized = true;
        }

        private void CreatePuzzleItemDataList(IGamerCollection gamerCollection)
        {
            itemDataList = new List<PuzzleItemData>();
            // Builds a new list from SortedPuzzle; this list is what the puzzle scene receives on
            // click.
            puzzleList = new List<IGamerPuzzle>(gamerCollection.SortedPuzzle);
            for (int i = 0; i < puzzleList.Count; i++)
            {
                PuzzleItemData puzzleItemData = new PuzzleItemData()
                {
                    ItemType = "cell",
                    Puzzle = puzzleList[i],
                    index = i,
                    size = GetPrefabViewByType("cell").GetComponent<RectTransform>().rect.size
                };

                itemDataList.Add(puzzleItemData);
            }
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return itemDataList.Count;
        }

        public void Clear()
        {
            if (itemDataList != null)
            {
                itemDataList.Clear();
                myScroller.ReloadData();
                myScroller.ClearRecycled();
            }
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // Returns the height for vertical scrolling and the width otherwise, both from the
            // item's stored size.
            if(scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
            {
                return itemDataList[dataIndex].size.y;
            }
            return itemDataList[dataIndex].size.x;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // first, we get a cell from the scroller by passing a prefab.
            // if the scroller finds one it can recycle it will do so, otherwise
            // it will create a new cell.
            EnhancedScrollerCellView cellView = scroller.GetCellView(GetPrefabViewByType(itemDataList[dataIndex].ItemType));

            // The cast requires every prefab used here to be a PuzzleGridView.
            PuzzleGridView puzzleGridView = (PuzzleGridView)cellView;

            puzzleGridView.SetData(itemDataList[dataIndex]);
            // The click handler is set again on every bind because recycled cells may come from
            // another index.
            puzzleGridView.onItemClickedEvent = OnItemClicked;

            return cellView;
        }

        protected EnhancedScrollerCellView GetPrefabViewByType(string type)
        {
            // Linear search by cellIdentifier; returns null when no prefab matches the type.
            for (int i = 0; i < prefabs.Count; i++)
            {
                if (prefabs[i].cellIdentifier.Equals(type))
                {
                    return prefabs[i];
                }
            }
            return null;
        }



        #endregion

        private void OnItemClicked(PuzzleGridView item)
        {
            if(!proccessingClickedItem)
            {
                proccessingClickedItem = true;
                _screenNavigationService.Push(
                        _sceneRequestService.BuildSceneRequestModel<PuzzleSceneRequestModel>(
                            "PuzzleScene",
                            new object[] { item.PuzzleItemData.index, puzzleList }),
                        LoadingType.BlackScreen
                );
            }
            
        }

        private void HandleGamerCollectionUpdated(object collectionObject)
        {
            IGamerCollection collection = (IGamerCollection)collectionObject;
            UpdateList(collection);
        }

        public void UpdateList(IGamerCollection gamerCollection)
        {
           
            CreatePuzzleItemDataList(gamerCollection);
            // While inactive only the data list is rebuilt; the scroller is reloaded by the
            // UpdateList call in the next OnEnable.
            if (isActiveAndEnabled)
            {
                myScroller.ReloadData();
                myScroller.JumpToDataIndex(0);
            }
        }
    }
}
