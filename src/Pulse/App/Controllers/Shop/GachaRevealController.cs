/*
 * Tracks how many copies of each card a gacha reveal still has to show, and starts the reveal
 * view. Setup stores the count map, the card order and two display flags, then plays the reveal
 * once the view's setup calls back. Each CardRevealed lowers one card's count, and Claim raises
 * OnClaimGachaEvent.
 */
using BridaFen.Pulse.Presentation.Views.ShopModule;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Shop {
	public class GachaRevealController : MonoBehaviour {

		[SerializeField] private GachaRevealView gachaRevealView;

		//------------------Properties------------------
		public Dictionary<long, int> CardsObtained = new Dictionary<long, int>();
		public List<long> OrdererdCards = new List<long> ();
		public bool ShowRevealAll;
		public bool ShowCardDetailsPopup;

		public Action OnClaimGachaEvent;

		public void Setup(Dictionary<long, int> gachaCharacters, List<long> orderedCards, bool showRevealAll, bool showCardDetailsPopup) {
			// The map is stored by reference, so CardRevealed decrements the caller's dictionary
			// itself.
			CardsObtained = gachaCharacters;
			OrdererdCards = orderedCards;
			ShowRevealAll = showRevealAll;
			ShowCardDetailsPopup = showCardDetailsPopup;

			gachaRevealView.Setup (this, () => {
				gachaRevealView.PlayReveal ();
			});

		}

		public int CopiesLeftForCardId (long cardId) {
			int copiesLeft = 0;
			// TryGetValue sets copiesLeft to 0 for an unknown card id, so cards that are not in
			// the map report no copies left.
			CardsObtained.TryGetValue (cardId, out copiesLeft);
			return copiesLeft;
		}

		public void CardRevealed (long cardId) {
			// Ids that are not in the map are ignored rather than added.
			if (CardsObtained.ContainsKey(cardId)) {
				CardsObtained [cardId]--;
			}
		}

		public void Claim () {
			if (OnClaimGachaEvent != null) {
				OnClaimGachaEvent ();
			}
		}

	}
}
