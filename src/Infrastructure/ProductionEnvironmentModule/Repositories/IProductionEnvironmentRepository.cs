/*
 * Supplies the production file URL and the client version, and can set a new production URL.
 */
namespace BridaFen.Infrastructure.ProductionEnvironmentModule.Repositories {
    public interface IProductionEnvironmentRepository {
        string GetProductionFileURL();
        string GetClientVersion();
        void SetProductionURL(string url);
    }
}
