/*
 * Serializes objects to strings and back, and exposes its IDataContext.
 */
namespace BridaFen.Infrastructure.SerializationModule {
    public interface ISerializer {
        IDataContext dataContext { get; }
        string Serialize(object obj);
        T Deserialize<T>(string content);
    }
}
