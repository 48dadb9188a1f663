/*
 * Returns the localized name and description of a card back by looking up NameLK and DescLK each
 * time a property is read.
 */
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class CardBacks : ICardBacks {
		public string LocalizedName
		{
			get { return localizationService.GetStringForKey(NameLK); }
		}

		public string LocalizedDesc
		{
			get { return localizationService.GetStringForKey(DescLK); }
		}
	}
}
