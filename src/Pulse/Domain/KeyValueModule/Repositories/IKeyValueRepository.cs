/*
 * Resolves a string key to its stored string value.
 */
namespace BridaFen.Pulse.Domain.KeyValueModule.Repositories {
    public interface IKeyValueRepository {
        string GetStringValue(string key);
    }
}
