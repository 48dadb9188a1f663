/*
 * Reference type that exposes only a string id.
 */
namespace BridaFen.Infrastructure.SerializationModule {
    public interface IDataRef {
        string id { get; }
    }
}
