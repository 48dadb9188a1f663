/*
 * Turns the gacha controller's reward results into the cells of an EnhancedScroller and serves as
 * its delegate. Characters are merged by ProductId into one card cell carrying a count, and every
 * other reward gets its own bonus cell, with all cards listed before all bonuses. Each cell's size
 * comes from the RectTransform of the prefab whose cellIdentifier matches its type. When the
 * scroller asks for a view, the cell identifier decides which view type receives the item data.
 * Setup must run before the scroller queries this delegate, since itemDataList is only created
 * there.
 */
using EnhancedUI.EnhancedScroller;
using BridaFen.Pulse.App.Controllers.Gacha;
using System.Collections.Generic;
using UnityEngine;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.RewardsModule;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
    public class GachaResultsView : MonoBehaviour, IEnhancedScrollerDelegate
    {
        [SerializeField]
        protected EnhancedScroller myScroller;

        [SerializeField]
        private List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();

        private GachaResultsController controller;
        private List<GachaResultsItemData> itemDataList;

        public void Setup(GachaResultsController controller)
        {
            this.controller = controller;

            // The list is built before the delegate is set and ForceRefresh is called, because the
            // refresh asks this object for counts and sizes right away.
            CreateItemDataList();

            myScroller.Delegate = this;
            myScroller.ForceRefresh();
        }

        private void CreateItemDataList()
        {
            itemDataList = new List<GachaResultsItemData>();
            var listCharacters = new List<IRewardResult>();
            var listRewards = new List<IRewardResult>();
            // Maps character ProductId to how many times it was drawn.
            var charactersCounting = new Dictionary<long, int>();

            //Split characters from other rewards, counting duplicate characters
            if (controller.RewardResults != null)
            {
                for (int i = 0; i < controller.RewardResults.Count; i++)
                {
                    if (controller.RewardResults[i].ProductTypeEnum == BankConstants.ProductType.CHARACTER)
                    {
                        // Only the first copy of a character enters listCharacters, so cards keep
                        // first-appearance order. For example, results A, B, A give card A with
                        // quantity 2, then card B with quantity 1.
                        if(charactersCounting.ContainsKey(controller.RewardResults[i].ProductId))
                        {
                            charactersCounting[controller.RewardResults[i].ProductId]++;
                        }
                        else
                        {
                            charactersCounting.Add(controller.RewardResults[i].ProductId, 1);
                            listCharacters.Add(controller.RewardResults[i]);
                        }
                    }
                    else
                    {
                        listRewards.Add(controller.RewardResults[i]);
                    }
                }
            }

            //Generate list in this order: Characters, then other rewards.
            for (int i = 0; i < listCharacters.Count; i++)
            {
                var item = new GachaResultsItemData();
                item.Reward = listCharacters[i];
                item.ItemType = GachaResultsView.CellType.CARD;
                // Featured state is looked up by product id, so all copies of a character share
                // it.
                item.Featured = controller.IsCardFeatured(listCharacters[i].ProductId);
                // Size comes from the card prefab's RectTransform, so every card cell gets the
                // same size.
                item.Size = GetPrefabViewByType(item.ItemType).GetComponent<RectTransform>().rect.size;
                item.Quantity = charactersCounting[listCharacters[i].ProductId];

                item.ShowNewLabel = GachaController.GetIsCharacterFirstTimeFromGachaExtraResults(listCharacters[i]);

                itemDataList.Add(item);
            }

            for (int i = 0; i < listRewards.Count; i++)
            {
                var item = new GachaResultsItemData();
                item.Reward = listRewards[i];
                // Non-character rewards are not merged: two equal bonus rewards produce two cells,
                // each with quantity 1.
                item.ItemType = CellType.BONUS;
                item.Quantity = 1;
                item.Size = GetPrefabViewByType(item.ItemType).GetComponent<RectTransform>().rect.size;

                itemDataList.Add(item);
            }
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return itemDataList.Count;
        }

        /// <summary>
        /// The null check covers a call before Setup; ReloadData makes the scroller re-read the now
        /// zero count.
        /// </summary>
        public void Clear()
        {
            if (itemDataList != null)
            {
                itemDataList.Clear();
                myScroller.ReloadData();
            }
        }

        /// <summary>
        /// Linear search over the serialized prefabs; the first one whose cellIdentifier equals the
        /// type wins, and null comes back when none match.
        /// </summary>
        EnhancedScrollerCellView GetPrefabViewByType(string type)
        {

            for (int i = 0; i < prefabs.Count; i++)
            {
                var cellView = prefabs[i];
                if (cellView.cellIdentifier.Equals(type))
                {
                    return cellView;
                }
            }
            return null;
        }

        #region IEnhancedScrollerDelegate
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // A vertical scroller uses the stored height, and any other direction uses the width.
            if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
            {
                return itemDataList[dataIndex].Size.y;
            }
            else
            {
                return itemDataList[dataIndex].Size.x;
            }
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Asks the scroller for a cell view of the prefab matching this item's type.
            var cellView = scroller.GetCellView(GetPrefabViewByType(itemDataList[dataIndex].ItemType));

            // The casts rely on the Card prefab carrying a GachaResultsCardItemView and the Bonus
            // prefab a GachaResultsBonusItemView; a view with any other identifier is returned
            // without data.
            switch (cellView.cellIdentifier)
            {
                case CellType.CARD:
                    {
                        var view = (GachaResultsCardItemView)cellView;
                        view.SetData(itemDataList[dataIndex]);
                        break;
                    }
                case CellType.BONUS:
                    {
                        var view = (GachaResultsBonusItemView)cellView;
                        view.SetData(itemDataList[dataIndex]);
                        break;
                    }
            }

            return cellView;
        }
        #endregion

        /// <summary>
        /// These strings have to equal the cellIdentifier values set on the prefabs, or
        /// GetPrefabViewByType finds no match.
        /// </summary>
        public class CellType
        {
            public const string CARD = "Card";
            public const string BONUS = "Bonus";
        }
    }
}
