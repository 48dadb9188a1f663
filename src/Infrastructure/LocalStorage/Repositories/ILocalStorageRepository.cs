/*
 * Persistent key-value storage for strings, ints and floats. Each type has a getter overload that
 * takes a default value. It also saves, loads and deletes byte files and has a DeleteAll. SaveFile
 * and DeleteFile return bool.
 */
namespace BridaFen.Infrastructure.LocalStorage.Repositories {
    public interface ILocalStorageRepository {
        void Save(string key, string value);
        string GetString(string key);
        string GetString(string key, string defaultValue);
        void Save(string key, int value);
        int GetInt(string key);
        int GetInt(string key, int defaultValue);
        void Save(string key, float value);
        float GetFloat(string key);
        float GetFloat(string key, float defaultValue);
        bool SaveFile(string path, byte[] contents);
        byte[] GetFile(string path);
        bool DeleteFile(string path);
        void DeleteAll();
    }
}
