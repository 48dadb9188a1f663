/*
 * Shows or hides a Canvas by enabling or disabling it, and does nothing when no canvas is set.
 * Awake falls back to a child Canvas when none is assigned, then starts hidden.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Common
{
    public class CanvasView : MonoBehaviour
    {
		[SerializeField]
		private Canvas canvas;

	    public virtual Canvas Canvas
	    {
			get
			{
				return canvas;
			}
	    }

		public virtual void Show()
		{
			if (canvas == null)
			{
				return;
			}

			canvas.enabled = true;
		}

		public virtual void Hide()
		{
			if (canvas == null)
			{
				return;
			}

			canvas.enabled = false;
		}

		void Awake()
		{
			if (canvas == null)
			{
				canvas = this.gameObject.SafeGetComponentInChildren<Canvas>();
			}

			Hide();
		}
    }
}
