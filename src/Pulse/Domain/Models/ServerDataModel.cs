using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Scripts;

namespace BridaFen.Pulse.Domain.Models
{
    /// <summary>
    /// Base class for server data model entities
    /// </summary>
    public class ServerDataModel : DataModel, IServerDataModel
    {
        /// <summary>
        /// Base class for player state that is kept on the server side.
        /// </summary>
        public ServerDataModel()
        {
        }

        /// <summary>
        /// override to inform, when a model defineds another model as a dependency
        /// </summary>
        public virtual void PropagateDependencies()
        {
        }

        /// <summary>
        /// Copies the service reference from source. A null source service is logged as an error
        /// and still copied, leaving AreDependenciesSolved false.
        /// </summary>
        public void CloneDependencies(IDataModel source)
        {
            if (source.DataModelService == null)
            {
                DebugLog.LogError("can not clone since source.DataModelService is null");
            }
            DataModelService = source.DataModelService;
        }
    }
}
