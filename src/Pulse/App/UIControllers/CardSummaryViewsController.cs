/*
 * Slides a summary panel and switches between a runes tab and an essences tab, recording which one
 * is showing in viewState. Showing either tab activates it, deactivates the other, and tweens the
 * panel up by the full parent canvas height. HideAllTabs deactivates both tabs but leaves the
 * panel where it is.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.UIControllers {
	
	public class CardSummaryViewsController : MonoBehaviour {
		[SerializeField]
		private Canvas parentCanvas;

		[SerializeField]
		private GameObject runesTab;

		[SerializeField]
		private GameObject essencesTab;

		public SUMMARY_VIEW_STATE viewState { get; private set; }

		private void Start() {
			viewState = SUMMARY_VIEW_STATE.NOT_SHOWING;
		}

		public void MoveToPercentage(float percentage, Action onCompleteAction = null) {
			RectTransform parentCanvasRectTransform = parentCanvas.transform as RectTransform;
			// The target local Y is the canvas height times the percentage, so 0.5 on an
			// 800-unit-tall canvas moves the panel to 400 over 0.25 seconds.
			Tweener tweener = transform.DOLocalMoveY(parentCanvasRectTransform.rect.height * percentage, .25f);

			if (onCompleteAction != null) {
				tweener.OnComplete(()=> {
					onCompleteAction();
				});
			}
		}

		public void ShowRunesTab() {
			runesTab.SetActive(true);
			essencesTab.SetActive(false);
			viewState = SUMMARY_VIEW_STATE.SHOWING_RUNES;
			MoveToPercentage(1.0f);
		}

		public void ShowEssencesTab() {
			runesTab.SetActive(false);
			essencesTab.SetActive(true);
			viewState = SUMMARY_VIEW_STATE.SHOWING_ESSENCES;
			MoveToPercentage(1.0f);
		}

		public void HideAllTabs() {
			runesTab.SetActive(false);
			essencesTab.SetActive(false);
			viewState = SUMMARY_VIEW_STATE.NOT_SHOWING;
		}
	}
}
