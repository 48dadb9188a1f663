/*
 * Thin facade over a session storage repository that passes string, int and float calls straight
 * through and adds bool support on top. A bool is stored in the int slot as 1 or 0 and read back
 * as true for any nonzero int. Because of this, a key saved as a bool can also be read with
 * GetInt. A key saved as an int can also be read as a bool.
 */
using BridaFen.Infrastructure.SessionStorage.Repositories;
using System;

namespace BridaFen.Infrastructure.SessionStorage.Services
{
    public class SessionStorageService : ISessionStorageService
    {
        ISessionStorageRepository _sessionStorageRepository;

        /// <summary>
        /// Rejects a null repository at construction so that every later call has a repository to
        /// forward to.
        /// </summary>
        public SessionStorageService (ISessionStorageRepository sessionStorageRepository) {
            if (sessionStorageRepository == null) {
                throw new ArgumentNullException ("sessionStorageRepository is null");
            }

            _sessionStorageRepository = sessionStorageRepository;
        }

        public void Save(string key, string value) {
            _sessionStorageRepository.Save(key, value);
        }

        public void Save(string key, int value) {
            _sessionStorageRepository.Save(key, value);
        }

        public void Save(string key, float value) {
            _sessionStorageRepository.Save(key, value);
        }

        public void Save(string key, bool value) {
            // Convert.ToInt32 maps true to 1 and false to 0.
            Int32 saveValue = Convert.ToInt32(value);
            _sessionStorageRepository.Save(key, saveValue);
        }

        public string GetString(string key) {
            return _sessionStorageRepository.GetString(key);
        }

        public string GetString(string key, string defaultValue) {
            return _sessionStorageRepository.GetString(key, defaultValue);
        }

        public int GetInt(string key) {
            return _sessionStorageRepository.GetInt(key);
        }

        public int GetInt(string key, int defaultValue) {
            return _sessionStorageRepository.GetInt(key, defaultValue);
        }

        public float GetFloat(string key) {
            return _sessionStorageRepository.GetFloat(key);
        }

        public float GetFloat(string key, float defaultValue) {
            return _sessionStorageRepository.GetFloat(key, defaultValue);
        }

        /// <summary>
        /// A missing key gives GetInt's 0, which becomes false; any stored nonzero int, such as 5,
        /// becomes true.
        /// </summary>
        public bool GetBool(string key) {
            Int32 getValue = _sessionStorageRepository.GetInt(key);
            return Convert.ToBoolean(getValue);
        }

        public bool GetBool(string key, bool defaultValue) {
            // The bool default is turned into 1 or 0 first. For example, GetBool("k", true) with
            // "k" unsaved gets 1 back and returns true.
            Int32 defaultIntValue = Convert.ToInt32(defaultValue);
            Int32 getValue = _sessionStorageRepository.GetInt(key, defaultIntValue);
            return Convert.ToBoolean(getValue);
        }

        public void DeleteAll() {
            _sessionStorageRepository.DeleteAll();
        }
    }
}
