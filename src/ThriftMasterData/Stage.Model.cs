using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class Stage : IStage {
		public string LocalizedName
		{
			get { return localizationService.GetStringForKey(NameLK); }
		}

		/// <summary>
		/// The alternate mode row shares the stage id; null for a stage without one.
		/// </summary>
		public IStageAltMode StageAltMode
		{
			get { return DataModelService.GetMasterDataModelEntryById<IStageAltMode>(Id); }
		}
	}
}
