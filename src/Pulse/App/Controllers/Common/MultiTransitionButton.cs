/*
 * A Unity Button that drives several transition blocks at once, in addition to its own base
 * transition; each block has its own target graphic and a colour tint, sprite swap or animator
 * trigger. Every state change first runs the base transition and then applies the matching colour,
 * sprite or trigger to each block. Clearing the state resets each block to white, no sprite
 * override and its normal trigger. Clicks also play a sound: one trigger when the button is
 * usable, and another plus the OnInactiveClick callback when it is not.
 */
using System;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [ExecuteInEditMode]
    public class MultiTransitionButton : Button
    {
        [SerializeField]
        private TransitionBlock[] m_Transitions;
        
        [SerializeField]
        private AudioTrigger m_SoundTrigger;

        [SerializeField]
        private AudioTrigger m_SoundDisabledTrigger;

        /// <summary>
        /// Defaults to an empty action, so it can be invoked when nothing has been assigned.
        /// </summary>
        public Action OnInactiveClick = () => { };

       
        public MultiTransitionButton()
        {
            // Gives a new component one default block; Unity's deserialization afterwards replaces
            // it with any saved array.
            if (m_Transitions == null)
            {
                m_Transitions = new TransitionBlock[1];
                m_Transitions[0] = TransitionBlock.defaultTransitionBlock;
            }
        }

        private void SetInteractable(bool isInteractable)
        {
            this.enabled = isInteractable;
        }

        public TransitionBlock[] transitions
        {
            get
            {
                return m_Transitions;
            }

            set
            {
                m_Transitions = value;
                // Setting new blocks runs the deselect handling, so the button's current state is
                // applied again through them.
                BaseEventData data = new BaseEventData(EventSystem.current);
                OnDeselect(data);
            }
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            // The sound choice mirrors the click check: only an enabled, interactable button plays
            // m_SoundTrigger, and only a blocked one fires OnInactiveClick. The base click runs in
            // both cases.
            if (currentSelectionState != SelectionState.Disabled && IsInteractable())
            {
                PlayAudio(m_SoundTrigger);
            }
            else
            {
                PlayAudio(m_SoundDisabledTrigger);
                if (OnInactiveClick != null)
                {
                    OnInactiveClick();
                }
            }

            base.OnPointerClick(eventData);
        }

        public void PlayAudio(AudioTrigger triggerToPlay)
        {
            // NONE marks a slot that plays no sound.
            if(triggerToPlay != AudioTrigger.NONE)
            {
                triggerToPlay.PlaySfx();
            }
        }

        protected override void InstantClearState()
        {
            base.InstantClearState();

            if (m_Transitions == null)
                return;

            for (int i = 0; i < m_Transitions.Length; i++)
            {
                //  When transitions set to None we still want to clear any state
                //  values. Therefore, declare these string values here and prior
                //  to any conditions touching on them (i.e. before any switch/if)
                string triggerName = m_Transitions[i].animationTriggers.normalTrigger;
                switch (m_Transitions[i].transition)
                {
                    case Transition.ColorTint:
                        StartSingleColorTween(m_Transitions[i], Color.white, true);
                        break;

                    case Transition.SpriteSwap:
                        DoSingleSpriteSwap(m_Transitions[i], null);
                        break;

                    case Transition.Animation:
                        TriggerSingleAnimation(m_Transitions[i], triggerName);
                        break;
                }
            }
        }

        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            // The base transition runs first, then each block. No block changes while this
            // component is inactive or disabled.
            base.DoStateTransition(state, instant);

            if (m_Transitions == null || !isActiveAndEnabled)
                return;

            for (int i = 0; i < m_Transitions.Length; i++)
            {
                DoStateSingleTransition(m_Transitions[i], state, instant);
            }
        }

        protected virtual void DoStateSingleTransition(TransitionBlock transition, SelectionState state, bool instant)
        {
            Color tintColor;
            Sprite transitionSprite;
            string triggerName;

            switch (state)
            {
                // Highlighted has no look of its own here; it shares the normal colour, sprite and
                // trigger.
                case SelectionState.Normal:
                case SelectionState.Highlighted:
                    tintColor = transition.colors.normalColor;
                    transitionSprite = transition.normalSpriteOverride != null ? transition.normalSpriteOverride : null;
                    triggerName = transition.animationTriggers.normalTrigger;
                    break;

                case SelectionState.Pressed:
                    tintColor = transition.colors.pressedColor;
                    transitionSprite = transition.spriteState.pressedSprite;
                    triggerName = transition.animationTriggers.pressedTrigger;
                    break;

                case SelectionState.Disabled:
                    tintColor = transition.colors.disabledColor;
                    transitionSprite = transition.spriteState.disabledSprite;
                    triggerName = transition.animationTriggers.disabledTrigger;
                    break;

                // Any other state, such as Selected, uses the normal look.
                default:
                    tintColor = transition.colors.normalColor;
                    transitionSprite = transition.normalSpriteOverride;
                    triggerName = transition.animationTriggers.normalTrigger;
                    break;
            }

            // Values are picked even for an inactive object, but applied only when it is active in
            // the hierarchy.
            if (gameObject.activeInHierarchy)
            {
                switch (transition.transition)
                {
                    case Transition.ColorTint:
                        // Colour example: a normal colour of (0.5, 0.5, 0.5, 1) with a multiplier
                        // of 2 tints to (1, 1, 1, 2).
                        StartSingleColorTween(transition, tintColor * transition.colors.colorMultiplier, instant);
                        break;
                    case Transition.SpriteSwap:
                        // A null sprite clears the override, so the Image falls back to its own
                        // sprite.
                        DoSingleSpriteSwap(transition, transitionSprite);
                        break;
                    case Transition.Animation:
                        TriggerSingleAnimation(transition, triggerName);
                        break;
                }
            }
        }

        private void StartSingleColorTween(TransitionBlock transition, Color targetColor, bool instant)
        {
            if (transition.targetGraphic == null)
                return;

            // Instant transitions fade over zero seconds; the fade ignores time scale and includes
            // alpha.
            transition.targetGraphic.CrossFadeColor(targetColor, instant ? 0f : transition.colors.fadeDuration, true, true);
        }

        private void DoSingleSpriteSwap(TransitionBlock transition, Sprite newSprite)
        {
            // Sprite swap only works when the block's target graphic is an Image; other graphics
            // are left alone.
            var image = transition.targetGraphic as Image;

            if (image == null)
                return;

            image.overrideSprite = newSprite;
        }

        private void TriggerSingleAnimation(TransitionBlock transition, string triggername)
        {
            if (transition.animator == null)
            {
                // A block without an animator falls back to one on this object.
                transition.animator = GetComponent<Animator>();
            }

            // No trigger fires without an enabled animator that has a controller and a non-empty
            // trigger name.
            if (transition.animator == null || !transition.animator.enabled || !transition.animator.isActiveAndEnabled || transition.animator.runtimeAnimatorController == null || string.IsNullOrEmpty(triggername))
                return;
            
            // Resetting all four state triggers first keeps an earlier, unconsumed trigger from
            // firing after this one.
            transition.animator.ResetTrigger(transition.animationTriggers.normalTrigger);
            transition.animator.ResetTrigger(transition.animationTriggers.pressedTrigger);
            transition.animator.ResetTrigger(transition.animationTriggers.highlightedTrigger);
            transition.animator.ResetTrigger(transition.animationTriggers.disabledTrigger);
            transition.animator.SetTrigger(triggername);
        }
    }
}
