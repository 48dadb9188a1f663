// Stand-in for the Unity engine: UnityEngine.UI.Selectable, its pointer and selection state and the transitions it runs.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// Only the pointer-down and pointer-up handler interfaces are declared, unlike Unity's
	/// Selectable, which also implements enter, exit, select, deselect and move, so an event system
	/// dispatching by interface reaches only these two.
	/// </summary>
	public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		public enum Transition
		{
			None,
			ColorTint,
			SpriteSwap,
			Animation
		}

		protected enum SelectionState
		{
			Normal,
			Highlighted,
			Pressed,
			Disabled
		}

		[SerializeField]
		private Navigation m_Navigation;

		[SerializeField]
		private Transition m_Transition = Transition.ColorTint;

		[SerializeField]
		private ColorBlock m_Colors = ColorBlock.defaultColorBlock;

		[SerializeField]
		private SpriteState m_SpriteState;

		[SerializeField]
		private AnimationTriggers m_AnimationTriggers = new AnimationTriggers();

		[SerializeField]
		private bool m_Interactable = true;

		[SerializeField]
		private Graphic m_TargetGraphic;

		private bool isPointerInside;
		private bool isPointerDown;
		private bool hasSelection;

		public Navigation navigation
		{
			get { return m_Navigation; }
			set { m_Navigation = value; }
		}

		public Transition transition
		{
			get { return m_Transition; }
			set { m_Transition = value; }
		}

		public ColorBlock colors
		{
			get { return m_Colors; }
			set { m_Colors = value; }
		}

		public SpriteState spriteState
		{
			get { return m_SpriteState; }
			set { m_SpriteState = value; }
		}

		public AnimationTriggers animationTriggers
		{
			get { return m_AnimationTriggers; }
			set { m_AnimationTriggers = value; }
		}

		public Graphic targetGraphic
		{
			get { return m_TargetGraphic; }
			set { m_TargetGraphic = value; }
		}

		public bool interactable
		{
			get { return m_Interactable; }
			set
			{
				if (m_Interactable == value)
				{
					return;
				}
				m_Interactable = value;
				if (!m_Interactable && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject)
				{
					EventSystem.current.SetSelectedGameObject(null);
				}
				EvaluateAndTransitionToSelectionState();
			}
		}

		public Animator animator
		{
			get { return GetComponent<Animator>(); }
		}

		protected SelectionState currentSelectionState
		{
			get
			{
				if (!IsInteractable())
				{
					return SelectionState.Disabled;
				}
				if (isPointerDown)
				{
					return SelectionState.Pressed;
				}
				if (hasSelection || isPointerInside)
				{
					return SelectionState.Highlighted;
				}
				return SelectionState.Normal;
			}
		}

		/// <summary>
		/// Reads only the interactable flag, while Unity also requires every enclosing CanvasGroup
		/// to allow interaction.
		/// </summary>
		public virtual bool IsInteractable()
		{
			return m_Interactable;
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			DoStateTransition(currentSelectionState, true);
		}

		protected override void OnDisable()
		{
			InstantClearState();
			base.OnDisable();
		}

		protected virtual void InstantClearState()
		{
			isPointerInside = false;
			isPointerDown = false;
			hasSelection = false;

			switch (m_Transition)
			{
				case Transition.ColorTint:
					StartColorTween(Color.white, true);
					break;
				case Transition.SpriteSwap:
					DoSpriteSwap(null);
					break;
				case Transition.Animation:
					TriggerAnimation(m_AnimationTriggers.normalTrigger);
					break;
			}
		}

		protected virtual void DoStateTransition(SelectionState state, bool instant)
		{
			Color tintColor;
			Sprite transitionSprite;
			string triggerName;

			switch (state)
			{
				case SelectionState.Highlighted:
					tintColor = m_Colors.highlightedColor;
					transitionSprite = m_SpriteState.highlightedSprite;
					triggerName = m_AnimationTriggers.highlightedTrigger;
					break;
				case SelectionState.Pressed:
					tintColor = m_Colors.pressedColor;
					transitionSprite = m_SpriteState.pressedSprite;
					triggerName = m_AnimationTriggers.pressedTrigger;
					break;
				case SelectionState.Disabled:
					tintColor = m_Colors.disabledColor;
					transitionSprite = m_SpriteState.disabledSprite;
					triggerName = m_AnimationTriggers.disabledTrigger;
					break;
				default:
					tintColor = m_Colors.normalColor;
					transitionSprite = null;
					triggerName = m_AnimationTriggers.normalTrigger;
					break;
			}

			if (!gameObject.activeInHierarchy)
			{
				return;
			}

			switch (m_Transition)
			{
				case Transition.ColorTint:
					StartColorTween(tintColor * m_Colors.colorMultiplier, instant);
					break;
				case Transition.SpriteSwap:
					DoSpriteSwap(transitionSprite);
					break;
				case Transition.Animation:
					TriggerAnimation(triggerName);
					break;
			}
		}

		private void StartColorTween(Color targetColor, bool instant)
		{
			if (m_TargetGraphic == null)
			{
				return;
			}
			m_TargetGraphic.CrossFadeColor(targetColor, instant ? 0f : m_Colors.fadeDuration, true, true);
		}

		private void DoSpriteSwap(Sprite newSprite)
		{
			Image image = m_TargetGraphic as Image;
			if (image == null)
			{
				return;
			}
			image.overrideSprite = newSprite;
		}

		private void TriggerAnimation(string triggername)
		{
			Animator selectableAnimator = animator;
			if (selectableAnimator == null || !selectableAnimator.isActiveAndEnabled || selectableAnimator.runtimeAnimatorController == null || string.IsNullOrEmpty(triggername))
			{
				return;
			}
			selectableAnimator.ResetTrigger(m_AnimationTriggers.normalTrigger);
			selectableAnimator.ResetTrigger(m_AnimationTriggers.pressedTrigger);
			selectableAnimator.ResetTrigger(m_AnimationTriggers.highlightedTrigger);
			selectableAnimator.ResetTrigger(m_AnimationTriggers.disabledTrigger);
			selectableAnimator.SetTrigger(triggername);
		}

		private void EvaluateAndTransitionToSelectionState()
		{
			if (!IsActive())
			{
				return;
			}
			DoStateTransition(currentSelectionState, false);
		}

		/// <summary>
		/// Does nothing, unlike Unity, which moves the selection to the neighbouring selectable in
		/// the event's direction.
		/// </summary>
		public virtual void OnMove(AxisEventData eventData)
		{
		}

		/// <summary>
		/// Any button counts and the navigation mode is not checked before selecting, unlike Unity,
		/// which reacts only to the left button and selects only when navigation is not None.
		/// </summary>
		public virtual void OnPointerDown(PointerEventData eventData)
		{
			if (IsInteractable() && EventSystem.current != null)
			{
				EventSystem.current.SetSelectedGameObject(gameObject);
			}
			isPointerDown = true;
			EvaluateAndTransitionToSelectionState();
		}

		public virtual void OnPointerUp(PointerEventData eventData)
		{
			isPointerDown = false;
			EvaluateAndTransitionToSelectionState();
		}

		public virtual void OnPointerEnter(PointerEventData eventData)
		{
			isPointerInside = true;
			EvaluateAndTransitionToSelectionState();
		}

		public virtual void OnPointerExit(PointerEventData eventData)
		{
			isPointerInside = false;
			EvaluateAndTransitionToSelectionState();
		}

		public virtual void OnSelect(BaseEventData eventData)
		{
			hasSelection = true;
			EvaluateAndTransitionToSelectionState();
		}

		public virtual void OnDeselect(BaseEventData eventData)
		{
			hasSelection = false;
			EvaluateAndTransitionToSelectionState();
		}
	}

	public struct ColorBlock
	{
		public Color normalColor { get; set; }

		public Color highlightedColor { get; set; }

		public Color pressedColor { get; set; }

		public Color disabledColor { get; set; }

		public float colorMultiplier { get; set; }

		public float fadeDuration { get; set; }

		public static ColorBlock defaultColorBlock
		{
			get
			{
				return new ColorBlock
				{
					normalColor = new Color(1f, 1f, 1f, 1f),
					highlightedColor = new Color(0.9607843f, 0.9607843f, 0.9607843f, 1f),
					pressedColor = new Color(0.7843137f, 0.7843137f, 0.7843137f, 1f),
					disabledColor = new Color(0.7843137f, 0.7843137f, 0.7843137f, 0.5019608f),
					colorMultiplier = 1f,
					fadeDuration = 0.1f
				};
			}
		}
	}

	public struct SpriteState
	{
		public Sprite highlightedSprite { get; set; }

		public Sprite pressedSprite { get; set; }

		public Sprite disabledSprite { get; set; }
	}

	public class AnimationTriggers
	{
		public string normalTrigger { get; set; } = "Normal";

		public string highlightedTrigger { get; set; } = "Highlighted";

		public string pressedTrigger { get; set; } = "Pressed";

		public string disabledTrigger { get; set; } = "Disabled";
	}

	public struct Navigation
	{
		public enum Mode
		{
			None
		}

		public Mode mode { get; set; }
	}
}
