/*
 * Shows a card back's localized name by passing its name key to the base localization whenever a
 * card back is assigned.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.CardBack {
	public class CardBackNameController : BaseLocalizedTextController {
		public ICardBacks CardBack {
			set => LocalizeText(value.NameLK);
		}
	}
}
