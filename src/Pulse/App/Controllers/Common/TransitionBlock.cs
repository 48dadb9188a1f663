/*
 * Serializable bundle of the Selectable transition settings: mode, target graphic, color tints,
 * sprite swaps, animator and animation triggers, plus an unserialized backup sprite. The
 * properties only read and write the backing fields.
 */
using UnityEngine;
using UnityEngine.UI;



namespace BridaFen.Pulse.App.Controllers.Common
{
    [System.Serializable]
    public struct TransitionBlock
    {
        [SerializeField]
        private Selectable.Transition m_Transition;

        [SerializeField]
        private Graphic m_TargetGraphic;
        [SerializeField]
        private ColorBlock m_Colors;
        [SerializeField]
        private SpriteState m_SpriteState;

        [SerializeField]
        private Animator m_Animator;
        [SerializeField]
        private AnimationTriggers m_AnimationTriggers;

        // Backup of the orignal sprite before we apply a temporary sprite swap.
        private Sprite m_NormalSpriteOverride;

        public Selectable.Transition transition
        {
            get => m_Transition;
            set => m_Transition = value;
        }

        public Graphic targetGraphic
        {
            get => m_TargetGraphic;
            set => m_TargetGraphic = value;
        }

        /// <summary>
        /// TransitionBlock is a struct, and ColorBlock is one too. Changing colors on a copy, or
        /// changing a field of the returned ColorBlock, has no effect until the value is assigned
        /// back.
        /// </summary>
        public ColorBlock colors
        {
            get => m_Colors;
            set => m_Colors = value;
        }

        public SpriteState spriteState
        {
            get => m_SpriteState;
            set => m_SpriteState = value;
        }

        public Animator animator
        {
            get => m_Animator;
            set => m_Animator = value;
        }

        public AnimationTriggers animationTriggers
        {
            get => m_AnimationTriggers;
            set => m_AnimationTriggers = value;
        }

        public Sprite normalSpriteOverride
        {
            get => m_NormalSpriteOverride;
            set => m_NormalSpriteOverride = value;
        }
        
        /// <summary>
        /// The getter returns null when the target graphic is not an Image. The setter stores the
        /// Image as the target graphic.
        /// </summary>
        public Image image
        {
            get => m_TargetGraphic as Image;
            set => m_TargetGraphic = value;
        }

        /// <summary>
        /// Each access builds a fresh value set to ColorTint with Unity's default color block.
        /// Graphic, animator and normalSpriteOverride are left null.
        /// </summary>
        public static TransitionBlock defaultTransitionBlock => new TransitionBlock()
        {
            transition = Selectable.Transition.ColorTint,
            targetGraphic = null,
            colors = ColorBlock.defaultColorBlock,
            spriteState = new SpriteState(),
            animator = null,
            animationTriggers = new AnimationTriggers(),
        };
    }
}
