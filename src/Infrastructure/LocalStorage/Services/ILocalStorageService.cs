/*
 * Service over local storage. Compared with ILocalStorageRepository it stores bools instead of
 * floats, and its SaveFile returns nothing while DeleteFile still returns bool.
 */
namespace BridaFen.Infrastructure.LocalStorage.Services {
    public interface ILocalStorageService {
        void Save(string key, string value);

        string GetString(string key);

        string GetString(string key, string defaultValue);

        void Save(string key, int value);

        int GetInt(string key);

        int GetInt(string key, int defaultValue);

        void Save(string key, bool value);

        bool GetBool(string key);

        bool GetBool(string key, bool defaultValue);

        void SaveFile(string path, byte[] contents);

        byte[] GetFile(string path);

        bool DeleteFile(string path);

        void DeleteAll();
    }
}
