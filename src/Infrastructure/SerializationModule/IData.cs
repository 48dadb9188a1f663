/*
 * Serializable data that exposes only a string id.
 */
namespace BridaFen.Infrastructure.SerializationModule {
    public interface IData {
        string id { get; }
    }
}
