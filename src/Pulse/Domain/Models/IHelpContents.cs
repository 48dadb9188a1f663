/*
 * Describes a help page with a title key, a link and its button key, and a list of IHelpItems;
 * every member is read-only.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models {
	public interface IHelpContents : IDataModel, IMasterDataModel {
		long Id { get; }
		string Link { get; }
		string LinkButtonLK { get; }
		string TitleLK { get; }
		List<IHelpItems> HelpItems { get; }
	}
}
