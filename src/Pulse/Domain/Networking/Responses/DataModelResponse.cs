/*
 * Base for responses that need an injected IDataModelService. Dependencies count as solved once
 * the service is non-null, and CloneDependencies copies the service from another model.
 */
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class DataModelResponse : BaseResponse, IDataModel, IServerDataModel
	{
		public IDataModelService DataModelService { get; set; }

		public bool AreDependenciesSolved { get { return DataModelService != null; } }

		public virtual void PropagateDependencies() {}
		public virtual void OnPostInject() {}

		public void CloneDependencies( IDataModel serverDataModel )
		{
			DataModelService = serverDataModel.DataModelService;
		}
	}
}
