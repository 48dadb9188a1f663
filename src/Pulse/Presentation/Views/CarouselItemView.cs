/*
 * One item of the carousel. It shows a back or front sprite on its image, and can host another
 * transform in its container while hiding its own image. It forwards SelectItem to OnItemSelected
 * only while face up.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views
{
    public class CarouselItemView : MonoBehaviour
    {
        [SerializeField] private Image image;
        [SerializeField] private Transform transformContainer;

        private Sprite spriteBack;
        private Sprite spriteFront;

        public Transform ItemTransform { get; private set; }
        public bool FacedUp { get; private set; }
        public bool UseDefaultFrontImage { get; set; }

        private bool selectionEnabled;

        public Action OnItemSelected;

        protected virtual void Awake()
        {
            ItemTransform = transform;
            UseDefaultFrontImage = true;
        }

        private void SetCurrentSprite(Sprite currentSprite)
        {
            if (image == null) {
                return;
            }
            image.sprite = currentSprite;
            image.SetAlpha(1);
        }

        /// <summary>
        /// FacedUp is set true first so that SetFaceDown passes its guard and shows the back. Every
        /// item is therefore face down, with selection off, after it gets new sprites.
        /// </summary>
        public void SetSprites(Sprite spriteFront, Sprite spriteBack)
        {
            ItemTransform = transform;
            this.spriteFront = spriteFront;
            this.spriteBack = spriteBack;
            FacedUp = true;

            SetFaceDown();
        }

        public void SetFaceDown()
        {
            if (FacedUp) {
                FacedUp = false;
                selectionEnabled = false;
                SetCurrentSprite(spriteBack);
            }
        }

        public void SetFaceUp()
        {
            if (!FacedUp) {
                FacedUp = true;
                selectionEnabled = true;
                // With UseDefaultFrontImage off, the item counts as face up and selectable but
                // keeps its current sprite.
                if (UseDefaultFrontImage) {
                    SetCurrentSprite(spriteFront);
                }
            }
        }

        public void AttachTransform(Transform childTransform)
        {
            childTransform.SetParent(transformContainer);
            childTransform.localRotation = Quaternion.Euler(Vector3.zero);
            childTransform.localScale = Vector3.one;
            childTransform.localPosition = Vector3.zero;
            var trans = childTransform.GetComponent<RectTransform>();
            if (trans != null)
            {
                // Zero offsets put the child's edges on its anchors, so it fills whatever area its
                // anchors cover in the container.
                trans.offsetMax = Vector2.zero;
                trans.offsetMin = Vector2.zero;
            }
            // The item's own sprite is made invisible so only the attached child shows.
            image.SetAlpha(0);
        }

        public virtual void SelectItem()
        {
            if (!selectionEnabled) {
                return;
            }
            if (OnItemSelected != null) {
                OnItemSelected();
            }
        }
    }
}
