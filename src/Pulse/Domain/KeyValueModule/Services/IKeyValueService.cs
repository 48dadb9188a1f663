/*
 * Reads a value by string key as a string, int, float or bool.
 */
namespace BridaFen.Pulse.Domain.KeyValueModule.Services {
    public interface IKeyValueService {
        string GetStringValue(string key);

        int GetIntValue(string key);

        float GetFloatValue(string key);

        bool GetBoolValue(string key);
    }
}
