/*
 * Finds the HelpItems rows whose HelpId equals this row's Id, running the query again on every
 * read.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class HelpContents : IHelpContents {
		public List<IHelpItems> HelpItems
		{
			get { return DataModelService.GetListMasterDataModelWithPredicate<IHelpItems>(x => x.HelpId == Id); }
		}
	}
}
