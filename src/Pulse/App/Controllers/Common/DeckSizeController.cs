/*
 * Shows a deck's label and size icon. The label is a localized generic deck word followed by a
 * one-based number, and the icon is handed to a DeckSizeSpriteController. Configure sets both, and
 * ChangeColor tints whichever parts are assigned.
 */
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common
{
	public class DeckSizeController : MonoBehaviour
	{
        [Inject]
        private ILocalizationService _localizationService;

        [SerializeField]
		private Text deckSizeText = null;
		[SerializeField]
		private DeckSizeSpriteController spriteController = null;
		
		public int DeckIndex
		{
			set
			{
				if (deckSizeText != null)
				{
					// The index is zero-based, so index 0 shows the localized word followed by 1.
					// The text is written only when deckSizeText is assigned.
					deckSizeText.text = $"{_localizationService.GetStringForKey("loc_generic_deck")}{value + 1}";
				}
			}
		
        }


        public Const.DeckSize DeckSize
		{
			set
			{
				if (spriteController != null)
				{
					spriteController.deckSize = value;
				}
			}
		}
			

		public void Configure(Const.DeckSize deckSize, int deckIndex)
		{
			DeckIndex = deckIndex;
			DeckSize = deckSize;
		}

		public void ChangeColor(Color color)
		{
			if (spriteController != null)
			{
				spriteController.SetColor(color);
			}
			if (deckSizeText != null)
			{
				deckSizeText.color = color;
			}
		}
	}
}
