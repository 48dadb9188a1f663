namespace BridaFen.Pulse.Domain.Models
{
    /// <summary>
    /// Base class for master data model entities
    /// </summary>
    public class MasterDataModel : DataModel, IMasterDataModel
    {
        /// <summary>
        /// Marker base class, so master data entries can be stored and looked up by the service.
        /// </summary>
        public MasterDataModel()
        {
        }
    }
}
