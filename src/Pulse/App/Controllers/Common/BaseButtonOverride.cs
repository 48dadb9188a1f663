/*
 * Base for button behaviours that react to a sibling Button's clicks through overridable hooks.
 * Awake finds the Button and routes its onClick to OnClick, but only while CanClick is true. When
 * the Button is a MultiTransitionButton, its OnInactiveClick event is routed to OnInactiveClick in
 * the same way, gated by CanClickInactive. OnDestroy removes both hooks.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
    /// <summary>
    /// ExecuteInEditMode makes Awake and OnDestroy also run in the editor, so listeners get added
    /// and removed outside play mode too.
    /// </summary>
    [ExecuteInEditMode]
    public abstract class BaseButtonOverride : MonoBehaviour
    {
        [SerializeField]
        protected Button button;

        /// <summary>
        /// Uses the serialized reference when set; otherwise it caches the Button on this
        /// GameObject on first access. Subclasses reading the button field directly depend on this
        /// getter having run first, which Awake does.
        /// </summary>
        public virtual Button Button
        {
            get
            {
                if (this.button == null)
                {
                    this.button = GetComponent<Button>();
                }

                return this.button;
            }
        }

        protected virtual void Awake()
        {
            Button.FixNavigation();
            Button.onClick.AddListener(OnClickInternal);

            MultiTransitionButton transitionButton = this.Button as MultiTransitionButton;
            if (transitionButton != null)
            {
                // Removing before adding keeps the handler from being subscribed twice if Awake
                // runs again on the same button.
                transitionButton.OnInactiveClick -= OnInactiveClickInternal;
                transitionButton.OnInactiveClick += OnInactiveClickInternal;
            }
        }

        protected virtual void OnDestroy()
        {
            // Matches the AddListener in Awake, so a destroyed override no longer receives clicks
            // from a Button that outlives it.
            Button.onClick.RemoveListener(OnClickInternal);

            MultiTransitionButton transitionButton = this.Button as MultiTransitionButton;
            if (transitionButton != null)
            {
                transitionButton.OnInactiveClick -= OnInactiveClickInternal;
            }
        }

        /// <summary>
        /// Subclasses override this to veto a click; OnClick is then skipped entirely for that
        /// press.
        /// </summary>
        protected virtual bool CanClick => true;

        protected virtual bool CanClickInactive => true;

        protected abstract void OnClick();

        protected virtual void OnInactiveClick()
        {
        }

        private void OnClickInternal()
        {
            if (CanClick)
            {
                OnClick();
            }
        }

        private void OnInactiveClickInternal()
        {
            if (CanClickInactive)
            {
                OnInactiveClick();
            }
        }
        
    }
}
