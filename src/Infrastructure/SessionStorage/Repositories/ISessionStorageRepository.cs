/*
 * Key-value storage for one session, holding ints, strings and floats. Each type has a getter
 * overload with a default value, and there is a DeleteAll. Unlike ILocalStorageRepository, it has
 * no file methods.
 */
namespace BridaFen.Infrastructure.SessionStorage.Repositories {
    public interface ISessionStorageRepository {
        void Save(string key, int value);
        void Save(string key, string value);
        void Save(string key, float value);
        int GetInt(string key);
        int GetInt(string key, int defaultValue);
        string GetString(string key);
        string GetString(string key, string defaultValue);
        float GetFloat(string key);
        float GetFloat(string key, float defaultValue);
        void DeleteAll();
    }
}
