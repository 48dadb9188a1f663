/*
 * Adds LocalizedName, which looks up NameLK through localizationService every time it is read.
 */
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class Difficulty : IDifficulty {
		public string LocalizedName
		{
			get { return localizationService.GetStringForKey(NameLK); }
		}
	}
}
