/*
 * Button that switches between its original transition look and an inverted one on each click.
 * Awake snapshots the transitions once, after the base class has found the Button. Each toggle on
 * a MultiTransitionButton assigns either the saved blocks or freshly inverted copies of them. On a
 * plain Button the toggle only flips the flag, and the visuals stay unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class ToggleTransitionButton : BaseButtonOverride
    {
        /// <summary>
        /// Snapshot taken in Awake. Every later swap is built from it, so inversions never stack.
        /// </summary>
        protected TransitionBlock[] originalTransitions;
        protected bool isOriginal = true;

        public virtual bool ToggledState
        {
            // True while the inverted look is meant to be active.
            get { return !isOriginal; }
            set
            {
                isOriginal = value;
                Toggle();
            }
        }

        protected override void Awake()
        {
            // base.Awake must run first: it goes through the Button getter, which fills
            // this.button before the snapshot reads it.
            base.Awake();

            if(this.button is MultiTransitionButton)
            {
                GetMultiTransitionValues();
            }
            else
            {
                GetSingleTransitionValues();
            }
        }

        private void GetMultiTransitionValues()
        {
            MultiTransitionButton transitionButton = this.button as MultiTransitionButton;
            // Array Clone copies the array itself, so assigning new arrays to
            // transitionButton.transitions later leaves this snapshot unchanged.
            originalTransitions = transitionButton.transitions.Clone() as TransitionBlock[];
        }

        private void GetSingleTransitionValues()
        {
            originalTransitions = new TransitionBlock[1];
            // A plain Button has a single transition, so its current visuals are wrapped into a
            // one-element block list.
            originalTransitions[0] = new TransitionBlock()
            {
                targetGraphic = this.button.targetGraphic,
                animator = this.button.animator,
                animationTriggers = this.button.animationTriggers,

                spriteState = this.button.spriteState,
                colors = this.button.colors,
            };

            originalTransitions = originalTransitions.Clone() as TransitionBlock[];
        }

        protected override void OnClick()
        {
            Toggle();
        }

        public virtual void Toggle()
        {
            // isOriginal true restores the snapshot; false applies inverted copies.
            isOriginal = !isOriginal;
            if(this.button is MultiTransitionButton)
            {
                ToggleMultiButton(isOriginal);
            }
        }

        protected virtual void ToggleMultiButton(bool on)
        {
            MultiTransitionButton multiButton = this.button as MultiTransitionButton;
            TransitionBlock[] newBlocks = new TransitionBlock[originalTransitions.Length];
            if (on)
            {
                newBlocks = originalTransitions;
            }
            else
            {
                for (int i = 0; i < originalTransitions.Length; i++)
                {
                    newBlocks[i] = InvertTransitionBlock(originalTransitions[i]);                    
                }                
            }
            multiButton.transitions = newBlocks;
        }

        /// <summary>
        /// Makes the original highlighted color the normal and highlighted color, and the original
        /// normal color the pressed and disabled color. Multiplier and fade stay the same.
        /// </summary>
        protected virtual TransitionBlock InvertTransitionBlock(TransitionBlock originalBlock)
        {
            TransitionBlock invertedBlock = new TransitionBlock()
            {
                animationTriggers = originalBlock.animationTriggers,
                animator = originalBlock.animator,
                targetGraphic = originalBlock.targetGraphic,
                transition = originalBlock.transition,
                colors = originalBlock.colors,
                spriteState = originalBlock.spriteState,
            };

            ColorBlock invertedColorBlock = new ColorBlock()
            {
                normalColor = originalBlock.colors.highlightedColor,
                highlightedColor = originalBlock.colors.highlightedColor,
                pressedColor = originalBlock.colors.normalColor,
                disabledColor = originalBlock.colors.normalColor,
                colorMultiplier = originalBlock.colors.colorMultiplier,
                fadeDuration = originalBlock.colors.fadeDuration
            };
            invertedBlock.colors = invertedColorBlock;

            // For sprite-swap blocks with an image, the highlighted sprite becomes the normal
            // override. The image's current sprite becomes the pressed and disabled sprite.
            if (invertedBlock.transition == Selectable.Transition.SpriteSwap
                && originalBlock.image != null)
            {
                SpriteState invertedSpriteState = new SpriteState()
                {
                    disabledSprite = originalBlock.image.sprite,
                    highlightedSprite = originalBlock.spriteState.highlightedSprite,
                    pressedSprite = originalBlock.image.sprite,
                };
                invertedBlock.spriteState = invertedSpriteState;
                invertedBlock.normalSpriteOverride = originalBlock.spriteState.highlightedSprite;
            }

            return invertedBlock;
        }
    }
}
