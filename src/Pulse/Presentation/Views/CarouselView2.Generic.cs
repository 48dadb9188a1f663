/*
 * Builds a ring of card views from a prefab and records each slot's resting position, scale,
 * rotation, facing and draw order in ItemValues. A Dragger supplies a horizontal position.
 * OnDraggerMove wraps it into [0, itemCount), and SetAllItemsValues places every card by blending
 * from the slot at the integer part toward the next slot by the fractional part. Only the centre
 * slot is face up, so the card that takes it becomes currentMiddleItem. Auto movement asks the
 * dragger for one step every autoMovementDelayTime seconds; any dragger movement, including that
 * step, stops the timer, and the end of the movement restarts it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace BridaFen.Pulse.Presentation.Views
{
    public class CarouselView2<ITEM_VIEW> : MonoBehaviour where ITEM_VIEW : CarouselItemView
    {
        /// <summary>
        /// Resting pose of one slot; a card between two slots is drawn as a blend of this slot and
        /// the next one.
        /// </summary>
        private class ItemValues
        {
            public ItemValues(Vector3 position, Vector3 scale, Vector3 rotation, bool faceDown)
            {
                this.position = position;
                this.scale = scale;
                this.rotation = rotation;
                this.faceDown = faceDown;
            }

            public Vector3 position { get; private set; }

            public Vector3 scale { get; private set; }

            public Vector3 rotation { get; private set; }

            public bool faceDown { get; private set; }

            public int siblingIndex { get; private set; }

            public void SetSiblingIndex(int index)
            {
                siblingIndex = index;
            }

            /// <summary>
            /// Uses itself as the target with factor 0, which snaps the view exactly onto this
            /// slot's pose.
            /// </summary>
            public void SetItemValues(ITEM_VIEW carouselItemView)
            {
                SetItemValues(carouselItemView, this, 0, false);
            }

            public void SetItemValues(ITEM_VIEW carouselItemView, ItemValues nextItemValue, float proximityFactor, bool opositeRotation)
            {
                // Linear blend, e.g. factor 0.25 from x = -100 toward x = 0 gives -75.
                var pos = position + (nextItemValue.position - position) * proximityFactor;
                pos = pos.RemoveBadValues();
                carouselItemView.ItemTransform.localPosition = pos;

                var scal = scale + (nextItemValue.scale - scale) * proximityFactor;
                scal = scal.RemoveBadValues(1);
                carouselItemView.ItemTransform.localScale = scal;

                // With opositeRotation on and a face-down target, the rotation delta is negated so
                // the card turns the other way round.
                var coefficient = opositeRotation && nextItemValue.faceDown ? -1 : 1;
                carouselItemView.ItemTransform.localRotation = Quaternion.Euler(rotation + coefficient * (nextItemValue.rotation - rotation) * proximityFactor);

                // Draw order and facing switch at the halfway point: up to 0.5 the card keeps this
                // slot's values, past it the card takes the next slot's.
                var siblingIndexItemValue = proximityFactor <= 0.5f ? this : nextItemValue;

                carouselItemView.ItemTransform.SetSiblingIndex(siblingIndexItemValue.siblingIndex);

                if (siblingIndexItemValue.faceDown) {
                    carouselItemView.SetFaceDown();
                } else {
                    carouselItemView.SetFaceUp();
                }
            }
        }

        [SerializeField] private Dragger dragger;
        /// <summary>
        /// Setup forces this to an odd count, e.g. 4 becomes 5, so there is a single centre slot.
        /// </summary>
        [SerializeField] [Range(3, 10)] private int itemCount = 5;
        [SerializeField] [Range(0.5f, 1f)] private float backItemScaleFactor = 0.9f;
        [SerializeField] [Range(0, 30)] private float autoMovementDelayTime = 5f;
        [SerializeField] private GameObject itemPrefab;
        [SerializeField] private float spacingFactor = 0.5f;
        [SerializeField] private Vector3 faceDownRotation = new Vector3(0, 180f, 0);
        [SerializeField] private Vector3 faceUpRotation = Vector3.zero;
        [SerializeField] private bool opositeRotation;
        [SerializeField] private Sprite spriteBack;
        [SerializeField] private Sprite spriteFront;
        [SerializeField] private bool useDefaultFrontImage;

        private Vector2 size;
        private ITEM_VIEW[] carouselItems;
        private ItemValues[] itemValues;
        /// <summary>
        /// Centre slot index, e.g. 2 for five items; only this slot is created face up.
        /// </summary>
        private int originalMiddleIndex;

        /// <summary>
        /// Dragger position wrapped into [0, itemCount); its integer and fractional parts drive
        /// SetAllItemsValues.
        /// </summary>
        private float currentInitPosition;
        private float initAutoMovementTime;
        private float initDragTime;
        private bool autoMovementEnabled;
        private bool dragMovementEnabled = true;

        public Action<ITEM_VIEW[]> OnInitializeItems;
        public Action<int, float, int> OnMovement;
        public Action OnCurrentItemSelected;

        public ITEM_VIEW currentMiddleItem { get; private set; }

        public bool UseDefaultFrontImage
        {
            // Only has a setter, and it needs carouselItems, which Setup fills in Awake.
            set { foreach (var card in carouselItems) card.UseDefaultFrontImage = value; }
        }

        public bool DragMovementEnabled
        {
            get => dragMovementEnabled;
            set => dragMovementEnabled = value;
        }

        public void StopAutoMovement()
        {
            autoMovementEnabled = false;
        }

        public void StartAutoMovement()
        {
            if (autoMovementDelayTime <= 0f)
            {
                return;
            }

            autoMovementEnabled = true;
            ResetTimer();
        }

        /// <summary>
        /// Zeroes the dragger and re-lays the cards for position 0, so card i sits in slot i again.
        /// If DragMovementEnabled is false the layout is not refreshed, but the centre card still
        /// becomes currentMiddleItem and is turned face up.
        /// </summary>
        public void Reset()
        {
            currentMiddleItem.SetFaceDown();
            dragger.Reset();

            OnDraggerMove();
            currentMiddleItem = carouselItems[originalMiddleIndex];
            currentMiddleItem.SetFaceUp();

            ResetTimer();

            if (OnInitializeItems != null)
            {
                OnInitializeItems(GetComponentsInChildren<ITEM_VIEW>());
            }

            StartAutoMovement();
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if (!pauseStatus)
            {
                currentMiddleItem.SetFaceUp();
            }
        }

        private void OnDisable()
        {
            StopAutoMovement();
        }

        void Awake()
        {
            Setup();
        }

        void Start()
        {
            UseDefaultFrontImage = useDefaultFrontImage;
        }

        void Update()
        {
            // The timer is reset before the step, so the next step comes a full delay after this
            // one even if the glide is still running.
            if (autoMovementEnabled && Time.time - initAutoMovementTime >= autoMovementDelayTime)
            {
                ResetTimer();
                dragger.MoveToLastDirection();
            }
        }

        /// <summary>
        /// Subscribed to every card. Snapping the dragger to a whole position raises its OnMove and
        /// OnFinishMovement, which re-lays the cards and restarts auto movement before listeners
        /// are told.
        /// </summary>
        private void OnItemSelected()
        {
            dragger.StopAndFixCurrentPosition();

            if (OnCurrentItemSelected != null)
            {
                OnCurrentItemSelected();
            }
        }

        private void Setup()
        {
            // 6 becomes 7 and 5 stays 5; originalMiddleIndex is then floor(7 * 0.5) = 3.
            itemCount += itemCount % 2 != 0 ? 0 : 1;
            originalMiddleIndex = Mathf.FloorToInt(itemCount * 0.5f);

            size = gameObject.GetComponent<RectTransform>().rect.size;

            // Order matters: existing children are removed, new cards are created and posed, and
            // SortItems then records each slot's draw order, which SetAllItemsValues reads.
            CleanItems();
            PositionItems();
            SortItems();

            StartAutoMovement();

            if (OnInitializeItems != null)
            {
                OnInitializeItems(GetComponentsInChildren<ITEM_VIEW>());
            }

            // Subscribed after the first layout, so creating the cards raises no movement
            // handling.
            dragger.OnMove += OnDraggerMove;
            dragger.OnFinishMovement += OnDraggerFinishMovement;
        }

        private void OnDraggerMove()
        {
            StopAutoMovement();
            Move(NormalizePosition(dragger.Position.x));
        }

        private void OnDraggerFinishMovement()
        {
            StartAutoMovement();
        }

        private void Move(float newPosition)
        {
            // While disabled no card moves, though the dragger keeps its own position.
            if (!DragMovementEnabled)
            {
                return;
            }

            currentInitPosition = newPosition;

            SetAllItemsValues();
        }

        private void SetAllItemsValues()
        {
            // E.g. five items at 1.3: index 1, next 2, factor 0.3. Card 0 blends slot 1 to 2, card
            // 1 slot 2 to 3, and card 4 wraps to slot 0 to 1. At 4.6 the next index wraps to 0. At
            // a whole position both indexes are equal and the factor is 0.
            int index = Mathf.FloorToInt(currentInitPosition);
            int nextItemIndex = Mathf.CeilToInt(currentInitPosition) % itemCount;
            float proximityFactor = currentInitPosition - Mathf.Floor(currentInitPosition);

            for (int i = 0; i < itemCount; i++)
            {
                itemValues[index].SetItemValues(carouselItems[i], itemValues[nextItemIndex], proximityFactor, opositeRotation);

                index = (index + 1) % itemCount;
                nextItemIndex = (nextItemIndex + 1) % itemCount;

                // Each card takes a distinct slot in a pass, and the one given the face-up centre
                // slot becomes the middle item.
                if (carouselItems[i].FacedUp)
                {
                    currentMiddleItem = carouselItems[i];
                }
            }

            // fire movement event update

            if (OnMovement != null)
            {
                // Uses the raw dragger position. At 2.3 the nearest integer is 2, the distance 0.3
                // and the percentage |0.5 - 0.3| / 0.5 = 0.4. The percentage is 1 on a whole
                // position and 0 halfway between two.
                int roundPosition = Mathf.RoundToInt (dragger.Position.x);
                float distanceToRound = Mathf.Abs(roundPosition - dragger.Position.x);
                float movementPercentage = Mathf.Abs (0.5f - distanceToRound) / 0.5f;

                if (movementPercentage.AboutEqual(0f, .01f))
                {
                    movementPercentage = 0f;
                }
                else if (movementPercentage.AboutEqual(1f, .01f))
                {
                    movementPercentage = 1f;
                }

                // Direction is -1 whenever the horizontal velocity is zero or negative.
                OnMovement (roundPosition, movementPercentage, dragger.Velocity.x > 0 ? 1 :  -1);
            }
        }

        /// <summary>
        /// C# % keeps the sign, so with five items -1.5 gives -1.5 and then 3.5, while 7.2 gives
        /// 2.2.
        /// </summary>
        private float NormalizePosition(float position)
        {
            float value = position;

            value %= itemCount;

            if (value < 0)
            {
                value += itemCount;
            }

            return value;
        }

        private void ResetTimer()
        {
            initAutoMovementTime = Time.time;
        }

        private void CleanItems()
        {
            // Children are collected first so the transform's child list is not changed while it
            // is being enumerated.
            List<GameObject> children = new List<GameObject>();

            foreach (Transform child in transform)
            {
                children.Add(child.gameObject);
            }

            children.ForEach(child => DestroyImmediate(child));
        }

        /// <summary>
        /// Cards are scaled so their height fills the carousel. With width 600, a scaled card width
        /// of 200 and spacingFactor 0.5, the edge inset is 100. Five items step by (300 - 100) / 2
        /// = 100, giving x = -200, -100, 0, 100, 200, with the centre at 0. Scale falls by
        /// backItemScaleFactor per slot away from the centre, e.g. 1, 0.9 and 0.81 of the base.
        /// </summary>
        private void PositionItems()
        {
            try
            {
                Vector3 itemPos = new Vector3(-size.x * 0.5f, 0f, 0f);
                float itemInterval = 0f;
                float itemScaleFactor = 0f;
                Vector2 itemAbsoluteSize = Vector2.zero;

                carouselItems = new ITEM_VIEW[itemCount];
                itemValues = new ItemValues[itemCount];

                for (int i = 0; i < itemCount; i++)
                {
                    var itemView = (Instantiate(itemPrefab) as GameObject).GetComponent<ITEM_VIEW>();
                    carouselItems[i] = itemView;
                    itemView.OnItemSelected += OnItemSelected;

                    itemView.SetSprites(spriteFront, spriteBack);

                    if (i == 0)
                    {
                        itemAbsoluteSize = itemView.gameObject.GetComponent<RectTransform>().rect.size;
                        itemScaleFactor = size.y / itemAbsoluteSize.y;
                        itemAbsoluteSize = itemAbsoluteSize * itemScaleFactor;

                        itemPos.x += itemAbsoluteSize.x * spacingFactor;

                        itemInterval = (size.x * 0.5f - itemAbsoluteSize.x * spacingFactor) / originalMiddleIndex;
                    }

                    if (i == originalMiddleIndex && itemCount > 1)
                    {
                        currentMiddleItem = itemView;
                        itemView.SetFaceUp();
                        // Right-half spacing, so the last card lands at width/2 minus the inset,
                        // mirroring the first card.
                        itemInterval = (size.x * 0.5f - itemAbsoluteSize.x * spacingFactor) / (itemCount - originalMiddleIndex - 1);
                    }
                    else
                    {
                        itemView.SetFaceDown();
                    }


                    // worldPositionStays false keeps the prefab's local values under this
                    // transform.
                    itemView.ItemTransform.SetParent(transform, false);

                    float scaleChange = Mathf.Pow(backItemScaleFactor, Mathf.Abs(i - originalMiddleIndex));

                    var scale = Vector3.one * itemScaleFactor * scaleChange;
                    bool faceDown = i != originalMiddleIndex;
                    var rotation = faceDown ? faceDownRotation : faceUpRotation;

                    itemValues[i] = new ItemValues(itemPos, scale, rotation, faceDown);
                    itemValues[i].SetItemValues(itemView);
                    itemPos.x += itemInterval;
                }
            }
            catch (Exception e)
            {
                // Cards created before the failure are destroyed before the exception is passed
                // on.
                for (int i = 0; i < itemCount; i++)
                {
                    if (carouselItems[i] != null)
                    {
                        DestroyImmediate(carouselItems[i].gameObject);
                    }
                }

                throw e;
            }
        }

        /// <summary>
        /// Sets draw order from the outermost pair inward, right card first, with the centre card
        /// last so it draws on top. For five cards the resulting child order is 4, 0, 3, 1, 2.
        /// </summary>
        private void SortItems(int direction = 1)
        {
            int index = 0;

            for (int i = 0; i < originalMiddleIndex; i++)
            {
                carouselItems[itemCount - 1 - i].ItemTransform.SetSiblingIndex(index);
                index += direction;

                carouselItems[i].ItemTransform.SetSiblingIndex(index);
                index += direction;
            }

            carouselItems[originalMiddleIndex].ItemTransform.SetSiblingIndex(itemCount - 1);

            // Each slot records the depth of the card created in it, so a card moving into that
            // slot adopts its depth.
            for (int i = 0; i < itemCount; ++i)
            {
                itemValues[i].SetSiblingIndex(carouselItems[i].ItemTransform.GetSiblingIndex());
            }
        }
    }
}
