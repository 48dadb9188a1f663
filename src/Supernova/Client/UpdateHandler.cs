/*
 * Applies partial updates from a JSON payload to models held by SuperNovaModelManager, acting as a
 * Json.NET converter that only reads. ReadJson treats each top-level property name as a model name
 * and its array as candidate updates. Update fetches the stored model, IsMatchingId picks the
 * first entry whose id equals the model's Id, UpdateModel copies its fields onto the model by
 * reflection, and Set stores the model back. Fields are matched through their JsonProperty names,
 * and nested objects, arrays and dictionaries recurse through UpdateModel and UpdateDictionary.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using System.Reflection;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Common;

namespace BridaFen.Supernova.Client
{
    public class UpdateHandler : JsonConverter
    {
        /// <summary>
        /// Only the UpdateHandler type is claimed, so the converter runs where an UpdateHandler is
        /// the deserialization target.
        /// </summary>
        public override bool CanConvert(System.Type type)
        {
            return type == typeof(UpdateHandler);
        }

        /// <summary>
        /// Each model is updated in its own try block, so an exception from one model, such as the
        /// InvalidProgramException for an unsupported array element, is logged and the remaining
        /// models are still processed.
        /// </summary>
        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            JObject dictionary = JObject.Load(reader);
            IEnumerable<JProperty> versionModels = dictionary.Properties();
            foreach(JProperty modelPair in versionModels )
            {
                try
                {
                    // A value that is not an array arrives as null, and Update skips it.
                    this.Update(modelPair.Name, modelPair.Value as JArray);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
			// Returns the converter itself; the useful effect of the read is the change made to
			// the stored models.
			return this;
		}

        /// <summary>
        /// Only reading is supported; serializing throws NotSupportedException.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        private void Update(string modelName, JArray updates)
        {
            if (updates == null)
            {
                return;
            }
            System.Type storeType;
            // Get also reports the type the model is stored under, so Set can put it back under
            // that same type.
            object model = SuperNovaModelManager.Instance.Get(modelName, out storeType);
            if (model != null)
            {
                for ( int i = 0; i < updates.Count; ++i )
                {
                    JObject updateModelProperties = updates[i] as JObject;
                    // An element that is not a JSON object ends the whole scan for this model, so
                    // later elements are not checked.
                    if ( updateModelProperties == null ) 
                    {
                        return;
                    }
                    if ( this.IsMatchingId(model, updateModelProperties) )
                    {
                        UpdateHandler.UpdateModel(model, updateModelProperties);
                        SuperNovaModelManager.Instance.Set(model, storeType);
                        // Only the first entry with a matching id is applied.
                        break;
                    }
                }
                
            }
        }

        /// <summary>
        /// Compares as strings: a model Id of 42 becomes "42", and an update value 42 also prints
        /// as "42", so they match. The Id property counts only if it carries a JsonProperty name,
        /// which gives the key to read from the update.
        /// </summary>
        private bool IsMatchingId(object model, JObject updateDictionary)
        {
            PropertyInfo[] propertyInfos = model.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach(PropertyInfo pi in propertyInfos)
            {
                if (pi.Name == "Id")
                {
                    JsonPropertyAttribute attr = pi.GetCustomAttribute<JsonPropertyAttribute>();
                    if ( attr != null && attr.PropertyName != null )
                    {
                        string key = attr.PropertyName;
						// An update lacking the id key never matches.
						if(updateDictionary [key] == null)
						{
							return false;
						}
                        string updateId = updateDictionary[key].ToString();
                        string id = pi.GetValue(model, null).ToString();
                        return id == updateId;
                    }
                }
            }
            // A model with no public Id property carrying a JsonProperty name never matches any
            // update.
            return false;
        }



        /// <summary>
        /// Keys with no property bearing that JsonProperty name are ignored, so an update may carry
        /// any subset of the model's fields.
        /// </summary>
        public static void UpdateModel(object model, JObject updates)
        {
            foreach(KeyValuePair<string,JToken> pair in updates )
            {
                UpdateModel(model, pair.Key, pair.Value);
            }
        }

        private static void UpdateModel(object model, string propertyName, JToken propertyValue)
        {
            PropertyInfo property = GetProperty(model, propertyName);
            if (property == null )
            {
                return;
            }
            // Dictionaries are merged key by key instead of replaced; the same instance is then
            // assigned back through the property setter.
            if (typeof(IDictionary).IsAssignableFrom(property.PropertyType))
            {
                UpdateDictionary(model, property, propertyName, propertyValue);
                property.SetValue(model, property.GetValue(model, null), null);
            } else if (typeof(Array).IsAssignableFrom(property.PropertyType))
            {
                // Arrays are rebuilt: a new array sized to the JSON array replaces the old one, so
                // old elements missing from the update are dropped.
                JArray propertyJsonArray = propertyValue as JArray;
                Array array = System.Activator.CreateInstance(property.PropertyType, propertyJsonArray.Count) as Array;
                System.Type elementType = array.GetType().GetElementType();
                for( int i = 0; i < propertyJsonArray.Count; i ++ )
                {
                    JToken arrayElement = propertyJsonArray[i];
                    JObject arrayElementObject = arrayElement as JObject;
                    JValue arrayElementValue = arrayElement as JValue;
                    object value;
                    if (arrayElementValue != null)
                    {
                        // Scalar elements are converted to the element type, e.g. JSON 3 (read as
                        // a long) is stored as 3 in an int array.
                        value = System.Convert.ChangeType(arrayElementValue.Value, elementType);
                    } else if (arrayElementObject != null)
                    {
                        // Object elements start from a fresh instance, so only the fields present
                        // in the JSON are set on it.
                        value = System.Activator.CreateInstance(elementType);
                        UpdateModel(value, arrayElementObject);
                    }
                    else
                    {
                        // Any other token, such as a nested array, throws; ReadJson logs it and
                        // moves on to the next model.
                        throw new System.InvalidProgramException("can't update array element type " + elementType + " to " + arrayElement.GetType());
                    }
                    array.SetValue(value, i);
                }
                property.SetValue(model, array, null);
                return;
            } else
            {
                JValue castJTokenToPrimitive = propertyValue as JValue;
                // Json.NET hands integers over as long and reals as double, so an exact type match
                // is only taken when the property has that same type. JSON null sets the property
                // to null, or to its type's default.
                if (castJTokenToPrimitive != null && (castJTokenToPrimitive.Value == null || property.PropertyType == castJTokenToPrimitive.Value.GetType())) {
                    property.SetValue(model, castJTokenToPrimitive.Value, null);    
                } else if (castJTokenToPrimitive != null && castJTokenToPrimitive.Value.GetType() == typeof(double)){
                    // A JSON real going into a non-double property is narrowed to float, e.g. 2.5
                    // becomes 2.5f.
                    float floatVal = (float)(double)castJTokenToPrimitive.Value;
                    property.SetValue(model, floatVal, null);
                } else if (propertyValue.GetType() == typeof(JObject))
                {
                    // A nested object is updated in place; if the property is null, a new instance
                    // of its type is assigned first.
                    object value = property.GetValue(model, null);
                    if( value == null )
                    {
                        value = System.Activator.CreateInstance(property.PropertyType);
                        property.SetValue(model, value, null);
                    }
					UpdateModel(value, propertyValue as JObject);
                }
                else if (property.PropertyType.IsEnum)
                {
                    // Enums take the underlying number, e.g. JSON 2 becomes the member whose value
                    // is 2.
                    property.SetValue(model, Enum.ToObject(property.PropertyType, castJTokenToPrimitive.Value), null);
                }
                else if (property.PropertyType == typeof(int) && castJTokenToPrimitive != null && castJTokenToPrimitive.Value.GetType() == typeof(long))
                {
                    // Convert.ToInt32 narrows the long and throws OverflowException outside the
                    // int range.
                    property.SetValue(model, System.Convert.ToInt32(castJTokenToPrimitive.Value), null);
                }
                else
                {
                    // Remaining cases go through Convert.ChangeType, e.g. the JSON string "5" into
                    // an int property gives 5.
                    property.SetValue(model, System.Convert.ChangeType(castJTokenToPrimitive.Value, property.PropertyType), null);
                }
            }
        }

        /// <summary>
        /// Merges a JSON object into a generic dictionary property, taking key and value types from
        /// its two generic arguments; entries absent from the JSON are kept.
        /// </summary>
        private static void UpdateDictionary(object model, PropertyInfo pi, string propertyName, object propertyValue)
        {
            JObject dictionary = propertyValue as JObject;
            if (dictionary == null)
            {
                return;
            }
            IDictionary propertyDictionary = pi.GetValue(model, null) as IDictionary;
            // A null dictionary is created and assigned before merging.
            if( propertyDictionary == null )
            {
                propertyDictionary = System.Activator.CreateInstance(pi.PropertyType, null ) as IDictionary;
                pi.SetValue(model, propertyDictionary, null);
            }
            System.Type[] types = pi.PropertyType.GetGenericArguments();
            System.Type keyType = types[0];
            System.Type valueType = types[1];
            foreach(KeyValuePair<string,JToken> keyValue in dictionary)
            {
                object key;
                if (keyType == typeof(int))
                {
                    // JSON keys are always strings, so int-keyed dictionaries parse them, e.g. "7"
                    // becomes 7; a non-numeric key throws FormatException.
                    key = System.Convert.ToInt32(keyValue.Key);
                } else 
                {
                    key = keyValue.Key;
                }
                if (keyValue.Value == null || keyValue.Value.Type == JTokenType.Null)
                {
                    // A JSON null deletes the entry.
                    propertyDictionary.Remove(key);
                } else 
                {
                    if (!propertyDictionary.Contains(key)) {
                        // A new key is seeded before updating: string.Empty for strings, since
                        // string has no parameterless constructor, otherwise a new instance of the
                        // value type.
                        object newValue = valueType == typeof(string) ? string.Empty : System.Activator.CreateInstance(valueType);
                        propertyDictionary.Add(key, newValue);
                    }

                    object dictValue = propertyDictionary[key];
                    System.Type dictValueType = dictValue.GetType();
                    // For primitive and string values, only an exact type or a long-to-int change is
                    // applied; any other type leaves the old value unchanged.
                    if (dictValueType.IsPrimitive || dictValueType == typeof(string))
                    {
                        JValue updateValue = keyValue.Value as JValue;
                        if (updateValue.Value.GetType() == dictValueType )
                        {
                            propertyDictionary[key] = updateValue.Value;
                        } else if (dictValueType == typeof(int) && updateValue.Value.GetType() == typeof(long))
                        {
                            propertyDictionary[key] = System.Convert.ToInt32(updateValue.Value);
                        }
                    } else
                    {
                        JObject dictValueUpdate = keyValue.Value as JObject;
                        if (dictValueUpdate == null)
                        {
                            // A complex entry whose update is not an object ends the merge,
                            // leaving the remaining keys of this JSON object unapplied.
                            return;
                        }
                        // The stored value object is changed in place.
                        UpdateModel(dictValue, dictValueUpdate);
                    }
                }
            }
        }

        /// <summary>
        /// Matches only by JsonProperty name, never by the C# name, and includes non-public
        /// properties; the first match wins.
        /// </summary>
        private static PropertyInfo GetProperty(object model, string jsonName)
        {
            PropertyInfo[] propertyInfos = model.GetType().GetProperties(BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance);
            foreach (PropertyInfo pi in propertyInfos)
            {
                JsonPropertyAttribute attr = pi.GetCustomAttribute<JsonPropertyAttribute>();
                if (attr != null && attr.PropertyName == jsonName)
                {
                    return pi;
                }
            }
            return null;
        }
    }
}
