/*
 * Passes storage calls straight to the repository and adds bool support on top of the int store. A
 * bool is saved as 1 or 0, and on reading any non-zero int counts as true.
 */
using BridaFen.Infrastructure.LocalStorage.Repositories;
using System;
using UnityEngine;

namespace BridaFen.Infrastructure.LocalStorage.Services
{
    public class LocalStorageService : ILocalStorageService
    {
        private ILocalStorageRepository _localStorageRepository;

        public LocalStorageService(ILocalStorageRepository localStorageRepository)
        {
            _localStorageRepository = localStorageRepository;
        }

        public void Save(string key, string value)
        {
            _localStorageRepository.Save(key, value);
        }

        public void Save(string key, int value)
        {
            _localStorageRepository.Save(key, value);
        }

        public void Save(string key, bool value)
        {
            int intValue = Convert.ToInt32(value);
            _localStorageRepository.Save(key, intValue);
        }

        /// <summary>
        /// The repository's success flag is dropped, so callers cannot see a failed write.
        /// </summary>
        public void SaveFile(string path, byte[] contents)
        {
            _localStorageRepository.SaveFile(path, contents);
        }

        public string GetString(string key)
        {
            return _localStorageRepository.GetString(key);
        }

        public string GetString(string key, string defaultValue)
        {
            return _localStorageRepository.GetString(key, defaultValue);
        }

        public int GetInt(string key)
        {
            return _localStorageRepository.GetInt(key);
        }

        public int GetInt(string key, int defaultValue)
        {
            return _localStorageRepository.GetInt(key, defaultValue);
        }

        /// <summary>
        /// A missing key reads as 0 and therefore false; a stored 2 would read as true.
        /// </summary>
        public bool GetBool(string key)
        {
            int intValue = _localStorageRepository.GetInt(key);
            return Convert.ToBoolean(intValue);
        }

        /// <summary>
        /// The default becomes 1 or 0 before the lookup, so GetBool(key, true) on an absent key
        /// reads 1 and returns true.
        /// </summary>
        public bool GetBool(string key, bool defaultValue)
        {
            int defInt = Convert.ToInt32(defaultValue);
            int intValue = _localStorageRepository.GetInt(key, defInt);
            return Convert.ToBoolean(intValue);
        }

        public byte[] GetFile(string path)
        {
            return _localStorageRepository.GetFile(path);
        }

        public bool DeleteFile(string path)
        {
            return _localStorageRepository.DeleteFile(path);
        }

        public void DeleteAll()
        {
            _localStorageRepository.DeleteAll();
        }
    }
}
