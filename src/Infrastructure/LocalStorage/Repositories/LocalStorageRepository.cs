/*
 * Stores single string, int and float values in Unity PlayerPrefs, and reads, writes and deletes
 * whole byte files on disk. The generic Save and Get pick the PlayerPrefs call from the TypeCode
 * of T. Single uses the float store, String uses the string store, and every other type uses the
 * int store. File operations catch every exception and report failure as false or null instead of
 * throwing.
 */
using System;
using System.IO;
using UnityEngine;

namespace BridaFen.Infrastructure.LocalStorage.Repositories
{
    public class LocalStorageRepository : ILocalStorageRepository
    {
        public LocalStorageRepository() { }

        /// <summary>
        /// Through the public overloads only string, int and float arrive here; int takes the
        /// default branch via Convert.ToInt32.
        /// </summary>
        private void Save<T>(string key, T value) where T : IComparable, IConvertible
        {
            TypeCode typeCode = Type.GetTypeCode(typeof(T));

            switch (typeCode)
            {
                case TypeCode.Single:
                    PlayerPrefs.SetFloat(key, Convert.ToSingle(value));
                    break;

                case TypeCode.String:
                    PlayerPrefs.SetString(key, Convert.ToString(value));
                    break;

                default:
                    PlayerPrefs.SetInt(key, Convert.ToInt32(value));
                    break;
            }
        }

        public void Save(string key, string value) { this.Save<string>(key, value); }

        public void Save(string key, int value) { this.Save<int>(key, value); }

        public void Save(string key, float value) { this.Save<float>(key, value); }

        public bool SaveFile(string path, byte[] contents)
        {
            // The result of CreateDirectory is ignored. If the directory still cannot be written
            // to, WriteAllBytes throws and SaveFile returns false.
            string directory = Path.GetDirectoryName(path);
            if (!ValidatePath(directory))
            {
                CreateDirectory(directory);
            }

            bool result = false;
            try
            {
                File.WriteAllBytes(path, contents);
                result = true;
            }
            catch (IOException) { }
            catch (Exception) { }

            return result;
        }

        /// <summary>
        /// A missing key yields 0f, an empty string or 0. The value read is passed through the
        /// TypeDescriptor converter for T and cast back to T.
        /// </summary>
        private T Get<T>(string key) where T : IComparable, IConvertible
        {
            var typeCode = Type.GetTypeCode(typeof(T));

            switch (typeCode)
            {
                case TypeCode.Single:
                    float fValue = PlayerPrefs.GetFloat(key, 0.0f);
                    return (T)System.ComponentModel.TypeDescriptor
                        .GetConverter(typeof(T))
                        .ConvertTo(fValue, typeof(T));

                case TypeCode.String:
                    string sValue = PlayerPrefs.GetString(key, string.Empty);
                    return (T)System.ComponentModel.TypeDescriptor
                        .GetConverter(typeof(T))
                        .ConvertTo(sValue, typeof(T));

                default:
                    int iValue = PlayerPrefs.GetInt(key, 0);
                    return (T)System.ComponentModel.TypeDescriptor
                        .GetConverter(typeof(T))
                        .ConvertTo(iValue, typeof(T));
            }
        }

        /// <summary>
        /// The default is first converted to the store's type. For example, GetInt(key, 5) calls
        /// PlayerPrefs.GetInt(key, 5) and gets 5 back when the key is absent.
        /// </summary>
        private T Get<T>(string key, T defaultValue) where T : IComparable, IConvertible
        {
            var typeCode = Type.GetTypeCode(typeof(T));

            switch (typeCode)
            {
                case TypeCode.Single:
                    float fValue = PlayerPrefs.GetFloat(key, System.Convert.ToSingle(defaultValue));
                    return (T)System.ComponentModel.TypeDescriptor
                        .GetConverter(typeof(T))
                        .ConvertTo(fValue, typeof(T));

                case TypeCode.String:
                    string sValue = PlayerPrefs.GetString(key, System.Convert.ToString(defaultValue));
                    return (T)System.ComponentModel.TypeDescriptor
                          .GetConverter(typeof(T))
                          .ConvertTo(sValue, typeof(T));

                default:
                    int iValue = PlayerPrefs.GetInt(key, System.Convert.ToInt32(defaultValue));
                    return (T)System.ComponentModel.TypeDescriptor
                          .GetConverter(typeof(T))
                          .ConvertTo(iValue, typeof(T));
            }
        }

        public string GetString(string key) { return this.Get<string>(key); }

        public string GetString(string key, string defaultValue) { return this.Get<string>(key, defaultValue); }

        public int GetInt(string key) { return this.Get<int>(key); }

        public int GetInt(string key, int defaultValue) { return this.Get<int>(key, defaultValue); }

        public float GetFloat(string key) { return this.Get<float>(key); }

        public float GetFloat(string key, float defaultValue) { return this.Get<float>(key, defaultValue); }

        /// <summary>
        /// Returns null both when the file is absent and when reading fails, so callers cannot tell
        /// the two cases apart.
        /// </summary>
        public byte[] GetFile(string path)
        {
            byte[] result = null;

            if (ValidateFile(path))
            {
                try
                {
                    result = File.ReadAllBytes(path);
                }
                catch (IOException) { }
                catch (Exception) { }
            }

            return result;
        }

        private bool ValidatePath(string path)
        {
            if (string.IsNullOrEmpty(path)) { return false; }

            return Directory.Exists(path);
        }

        /// <summary>
        /// Returns false for a null or empty path and for any exception from File.Exists.
        /// </summary>
        private bool ValidateFile(string pathToFile)
        {
            if (string.IsNullOrEmpty(pathToFile)) { return false; }

            bool result = false;
            try
            {
                result = File.Exists(pathToFile);
            }
            catch (IOException) { }
            catch (Exception) { }

            return result;
        }

        /// <summary>
        /// Any exception, such as access denied or an empty path, is swallowed and reported as
        /// false.
        /// </summary>
        private bool CreateDirectory(string path)
        {
            if (Directory.Exists(path))
            {
                return true;
            }

            try
            {
                Directory.CreateDirectory(path);

                return true;
            }
            catch (IOException) { }
            catch (Exception) { }

            return false;
        }

        /// <summary>
        /// Returns false when the file does not exist as well as when the delete throws.
        /// </summary>
        public bool DeleteFile(string path)
        {
            if (!ValidateFile(path))
            {
                return false;
            }

            bool result = false;

            try
            {
                File.Delete(path);
                result = true;
            }
            catch (IOException) { }
            catch (Exception) { }

            return result;
        }

        /// <summary>
        /// Removes every PlayerPrefs key, not only the ones written here. Files saved with SaveFile
        /// stay on disk.
        /// </summary>
        public void DeleteAll() { PlayerPrefs.DeleteAll(); }
    }
}
