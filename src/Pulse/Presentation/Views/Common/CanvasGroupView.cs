/*
 * Shows or hides a CanvasGroup by setting its alpha, interactivity and raycast blocking together.
 * It starts hidden, using a CanvasGroup found in its children when none is assigned.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Common
{
	public class CanvasGroupView : MonoBehaviour
	{
		[SerializeField]
		private CanvasGroup canvasGroup;

		public void Show()
		{
			canvasGroup.alpha = 1;
			canvasGroup.interactable = true;
			canvasGroup.blocksRaycasts = true;
		}

		public void Hide()
		{
			canvasGroup.alpha = 0;
			canvasGroup.interactable = false;
			canvasGroup.blocksRaycasts = false;
		}

		void Awake()
		{
			if (canvasGroup == null)
			{
				canvasGroup = GetComponentInChildren<CanvasGroup>();
			}

			Hide();
		}
	}
}
