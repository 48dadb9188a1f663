/*
 * Builds a fan of card views under itemContainer, which also works in edit mode. Setup destroys
 * all existing children and creates itemCount items rotated evenly between finalAngle and
 * initialAngle. Only the last item is face up, and FirstItem returns it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views
{
    [ExecuteInEditMode]
    public class HandCardsView : MonoBehaviour
    {
        [SerializeField]
        private GameObject itemPrefab;

        [SerializeField]
        private Transform itemContainer;

        [SerializeField]
        private Sprite spriteBack;

        [SerializeField]
        private Sprite spriteFront;

        [SerializeField]
        private float initialAngle;

        [SerializeField]
        private float finalAngle;

        private CarouselItemView[] items;
        private int currentItemCount;

        /// <summary>
        /// The face-up item is the last one created, so at least one item must exist.
        /// </summary>
        public CarouselItemView FirstItem { get { return items[currentItemCount - 1]; } }

        public void Setup(int itemCount)
        {
            currentItemCount = itemCount;
            // DestroyImmediate is used so the cleanup also runs in edit mode.
            CleanItems();
            PositionItems();
        }

        private void CleanItems()
        {
            List<GameObject> children = new List<GameObject>();

            foreach (Transform child in itemContainer)
            {
                children.Add(child.gameObject);
            }

            // Children are collected first, so the container's child list is not changed during
            // enumeration.
            children.ForEach(child => DestroyImmediate(child));
        }

        private void PositionItems()
        {
            try
            {
                // The step spreads the items from finalAngle up to initialAngle. For example,
                // finalAngle -30, initialAngle 30 and 3 items give a step of 30 and angles -30, 0
                // and 30.
                float wheelAngleEachItemStep = (initialAngle - finalAngle) / (currentItemCount - 1);

                // A single item stands upright at angle 0. The step value is then never used for
                // another item.
                float currentWheelAngleForItem = currentItemCount == 1 ? 0 : finalAngle;

                items = new CarouselItemView[currentItemCount];

                for (int i = 0; i < currentItemCount; i++)
                {
                    CarouselItemView item = UnityEngine.Object.Instantiate(itemPrefab).GetComponent<CarouselItemView>();
                    items[i] = item;
                    item.SetSprites(spriteFront, spriteBack);

                    // Only the last item, the one at initialAngle, is face up.
                    if (i == currentItemCount - 1)
                    {
                        item.SetFaceUp();
                    }
                    else
                    {
                        item.SetFaceDown();
                    }

                    // false keeps the prefab's local layout instead of its world position.
                    item.ItemTransform.SetParent(itemContainer, false);
                    item.ItemTransform.rotation = Quaternion.Euler(0, 0, currentWheelAngleForItem);

                    currentWheelAngleForItem += wheelAngleEachItemStep;
                }
            }
            catch (Exception e)
            {
                // On any failure, the items created so far are destroyed and the array is dropped
                // before the exception is thrown again.
                for (int i = 0; i < currentItemCount; i++)
                {
                    if (items[i] != null)
                    {
                        DestroyImmediate(items[i].gameObject);
                    }
                }
                items = null;

                throw e;
            }
        }
            
        private void Update()
        {
        }
    }
}
