/*
 * Base for model entities that hold a reference to IDataModelService; AreDependenciesSolved
 * reports whether that reference has been assigned.
 */
using BridaFen.Pulse.Domain.MasterDataModule.Services;

namespace BridaFen.Pulse.Domain.Models
{
    /// <summary>
    /// Base class for model entities
    /// </summary>
    public class DataModel : IDataModel
    {
        public DataModel()
        {
        }

        public IDataModelService DataModelService { get; set; }
        public bool AreDependenciesSolved { get { return DataModelService != null; } }
    }
}
