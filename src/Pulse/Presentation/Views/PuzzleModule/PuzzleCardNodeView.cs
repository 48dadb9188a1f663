/*
 * Shows one puzzle card slot by changing a CanvasGroup's alpha. The slot is invisible until
 * Initialize sets the character and dims it to lockedCardsAlpha, and CheckCard then shows it at
 * full alpha.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.PuzzleModule
{
	public class PuzzleCardNodeView : MonoBehaviour
	{
		[SerializeField]
		private BaseCardController cardController;

		[SerializeField]
		private CanvasGroup canvasGroup;

		[SerializeField]
		private float lockedCardsAlpha = 0.2f;

		private void Awake()
		{
			canvasGroup.alpha = 0f;
		}

		public void Initialize(ICharacter character)
		{
			cardController.UpdateCharacter(character);
			canvasGroup.alpha = lockedCardsAlpha;
		}

		public void CheckCard()
		{
			canvasGroup.alpha = 1f;
		}
	}
}
