/*
 * In-memory key-value store that keeps floats, strings and ints in three separate dictionaries, so
 * one key can hold a different value in each. The public Save and Get overloads all pass through
 * the generic Save<T> and Get<T>, which switch on the TypeCode of T to pick a dictionary. Single
 * and String have their own branches, and every other type code falls to the int dictionary. A
 * missing key reads as 0, an empty string, or the caller's default. The constructor and DeleteAll
 * both call InitDictionaries, which gives the dictionary fields their instances before first use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BridaFen.Infrastructure.SessionStorage.Repositories
{
	public class SessionStorageRepository : ISessionStorageRepository
    {
        /// <summary>
        /// One dictionary per stored type; InitDictionaries replaces all three together rather than
        /// clearing them.
        /// </summary>
        private Dictionary<string, float> floatsDictionary;
        private Dictionary<string, string> stringsDictionary;
        private Dictionary<string, int> intsDictionary;

        public SessionStorageRepository () {
            InitDictionaries ();
        }

        /// <summary>
        /// Upserts the value: an existing key is overwritten, and a new key is added. Only the
        /// three public overloads call this, with String, Int32 or Single, so the default branch
        /// only ever receives Int32 values.
        /// </summary>
        private void Save<T>(string key, T value) where T : IComparable, IConvertible {            
            TypeCode typeCode = Type.GetTypeCode(typeof(T));
            switch(typeCode) {
                case TypeCode.Single:
                {
                    // Checking ContainsKey first keeps Add from throwing on a duplicate key; a
                    // null key still throws from the dictionary.
                    if(floatsDictionary.ContainsKey(key)) {
                        floatsDictionary[key] = Convert.ToSingle(value);
                    } else {
                        floatsDictionary.Add(key, Convert.ToSingle(value));
                    }
                    break;    
                }

                case TypeCode.String:
                {
                    if(stringsDictionary.ContainsKey(key)) {
                        stringsDictionary[key] = Convert.ToString(value);
                    } else {
                        stringsDictionary.Add(key, Convert.ToString(value));
                    }
                    break;
                }

                default:
                {
                    if(intsDictionary.ContainsKey(key)) {
                        intsDictionary[key] = Convert.ToInt32(value);
                    } else {
                        intsDictionary.Add(key, Convert.ToInt32(value));
                    }
                    break;
                }
            }
        }

        public void Save(string key, string value) {
            Save<String>(key, value);
        }

        public void Save(string key, int value) {
            Save<Int32>(key, value);
        }

        public void Save(string key, float value) {
            Save<Single>(key, value);
        }

        /// <summary>
        /// Reads from the dictionary chosen by T's TypeCode and falls back to 0f, string.Empty or 0
        /// when the key is absent. The result goes through the TypeDescriptor converter for T and
        /// is cast back to T; since the value already has T's type, it comes back unchanged.
        /// </summary>
        private T Get<T>(string key) where T : IComparable, IConvertible {
            TypeCode typeCode = Type.GetTypeCode(typeof(T));
            switch(typeCode) {
                case TypeCode.Single:
                {
                    Single value = 0f;
                    if(floatsDictionary.ContainsKey(key)) {
                        value = floatsDictionary[key];
                    }
                    return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertTo(value, typeof(T));  
                }

                case TypeCode.String:
                {
                    String value = string.Empty;
                    if(stringsDictionary.ContainsKey(key)) {
                        value = stringsDictionary[key];
                    }
                    return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertTo(value, typeof(T));  
                }

                default:
                {
                    Int32 value = 0;
                    if(intsDictionary.ContainsKey(key)) {
                        value = intsDictionary[key];
                    }
                    return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertTo(value, typeof(T));  
                }
            }
        }

        /// <summary>
        /// Converts the caller's default first, then overwrites it with the stored value if the key
        /// exists. For example, GetInt("x", 5) returns 5 when "x" was never saved, but returns 0 if
        /// 0 was saved.
        /// </summary>
        private T Get<T>(string key, T defaultValue) where T : IComparable, IConvertible {
            TypeCode typeCode = Type.GetTypeCode(typeof(T));
            switch(typeCode) {
                case TypeCode.Single:
                {
                    Single value = Convert.ToSingle(defaultValue);
                    if(floatsDictionary.ContainsKey(key)) {
                        value = floatsDictionary[key];
                    }
                    return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertTo(value, typeof(T));  
                }

                case TypeCode.String:
                {
                    String value = Convert.ToString(defaultValue);
                    if(stringsDictionary.ContainsKey(key)) {
                        value = stringsDictionary[key];
                    }
                    return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertTo(value, typeof(T));  
                }

                default:
                {
                    Int32 value = Convert.ToInt32(defaultValue);
                    if(intsDictionary.ContainsKey(key)) {
                        value = intsDictionary[key];
                    }
                    return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertTo(value, typeof(T));  
                }
            }
        }

        public string GetString(string key) {
            return Get<string>(key);
        }

        public string GetString(string key, string defaultValue) {
            return Get<string>(key, defaultValue);
        }

        public int GetInt(string key) {
            return Get<Int32>(key);
        }

        public int GetInt(string key, int defaultValue) {
            return Get<Int32>(key, defaultValue);
        }

        public float GetFloat(string key) {
            return Get<Single>(key);
        }

        public float GetFloat(string key, float defaultValue) {
            return Get<Single>(key, defaultValue);
        }

        /// <summary>
        /// Swaps in fresh, empty dictionaries, so every key of every type is gone afterwards.
        /// </summary>
        public void DeleteAll() {
            InitDictionaries();
        }

        private void InitDictionaries () {
            floatsDictionary = new Dictionary<string, float> ();
            stringsDictionary = new Dictionary<string, string> ();
            intsDictionary = new Dictionary<string, int> ();
        }
    }
}
