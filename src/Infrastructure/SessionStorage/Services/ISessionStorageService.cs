/*
 * Session storage service. It adds saving and reading bools, with and without a default, to the
 * int, string and float values of the repository.
 */
namespace BridaFen.Infrastructure.SessionStorage.Services {
    public interface ISessionStorageService {
        void Save(string key, int value);
        void Save(string key, string value);
        void Save(string key, float value);
        void Save(string key, bool value);
        int GetInt(string key);
        int GetInt(string key, int defaultValue);
        string GetString(string key);
        string GetString(string key, string defaultValue);
        float GetFloat(string key);
        float GetFloat(string key, float defaultValue);
        bool GetBool(string key);
        bool GetBool(string key, bool defaultValue);
        void DeleteAll();
    }
}
