/*
 * Resolves the title and description keys to text through localizationService each time a property
 * is read.
 */
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class ActiveSkillDescriptors : IActiveSkillDescriptors {
		public string LocalizedTitle
		{
			get { return localizationService.GetStringForKey(TitleLK); }
		}

		public string LocalizedDescription
		{
			get { return localizationService.GetStringForKey(DescriptionLK); }
		}
	}
}
