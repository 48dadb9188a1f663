/*
 * Builds a master data object of reference type T from raw bytes.
 */
namespace BridaFen.Pulse.Domain.MasterDataModule.Factories {
    public interface IDataModelFactory {
        T CreateMasterData<T>(byte[] data)
            where T : class;
    }
}
