/*
 * Shows a card back's localized description by passing its description key to the base
 * localization whenever a card back is assigned.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.CardBack {
	public class CardBackDescriptionController : BaseLocalizedTextController {
		public ICardBacks CardBack {
			set => LocalizeText(value.DescLK);
		}
	}
}
