/*
 * A master data model whose only added state is a settable ID, supplied at construction.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.ModuleTest
{
    /// <summary>
    /// A MasterDataModel to test
    /// </summary>
    public class MockMasterDataModel : MasterDataModel
    {
        public MockMasterDataModel(long id)
        {
            this.ID = id;
        }

        public long ID { get; set; }
    }
}
