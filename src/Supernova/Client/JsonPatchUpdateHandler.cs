/*
 * Applies JSON Patch style operations, received inside a response, to live model objects instead
 * of building a new object. The JSON is an object keyed by model class name, each holding an
 * object keyed by model id whose value is an array of operations with op, path and optional value.
 * For each operation the path is walked by reflection through properties (matched by their
 * JsonProperty name), dictionary keys and array indices to the owner of the last segment, and
 * Patch then adds, replaces or removes that member. Along the way a reassign callback is kept that
 * writes a value back into the owner's parent, which lets an array be swapped for a resized copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using UnityEngine;

using BridaFen.Common;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace BridaFen.Supernova.Client {
  /// <summary>
  /// Only handles properties declared as this type; reading has the side effect of patching models.
  /// </summary>
  public class JsonPatchUpdateHandler : JsonConverter {
    public override bool CanConvert(Type type) {
      return (type == typeof(JsonPatchUpdateHandler));
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) {
      JObject updates = JObject.Load(reader);

      var properties = updates.Properties();
      // Each model's updates are isolated: an exception is logged and the loop moves on to the
      // next model.
      foreach (JProperty property in properties) {
        try {
          Update(property.Name, property.Value as JObject);
        } catch (Exception e) {
          Debug.LogException(e);
        }
      }

      // The converter instance itself becomes the property value; the work has already been done
      // on the models.
      return this;
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {
      // One way only: the patch property cannot be written back out.
      throw new NotSupportedException();
    }

    void Update(string modelName, JObject updates) {
      if (updates == null) {
        return;
      }

      Type type;
      // The lookup also reports the type the model is registered under, which the re-registration
      // below reuses.
      object model = SuperNovaModelManager.Instance.Get(modelName, out type);
      if (model == null) {
        return;
      }

      var properties = updates.Properties();
      foreach (JProperty property in properties) {
        // Only the first id that matches the model is applied; later keys for the same model are
        // ignored.
        if (IsMatchingId(property.Name, model)) {
          UpdateModel(model, property.Value as JArray);

          // Re-registered after patching; the same object goes back in under the reported key
          // type.
          SuperNovaModelManager.Instance.Set(model, type);

          break;
        }
      }
    }

    /// <summary>
    /// Compares the model's public instance Id property as text, so an Id of 42 matches the key
    /// "42"; a model with no Id never matches.
    /// </summary>
    bool IsMatchingId(string remoteId, object model) {
      PropertyInfo pi = model.GetType().GetProperty("Id", BindingFlags.Public | BindingFlags.Instance);

      if (pi == null) {
        return false;
      }

      string id = pi.GetGetMethod().Invoke(model, null).ToString();
      return id == remoteId;
    }

    void UpdateModel(object model, JArray updates) {
      if (updates == null) {
        return;
      }
      foreach (JToken patch in updates) {
        UpdateModel(model, patch as JObject);
      }
    }

    void UpdateModel(object model, JObject jsonPatch) {
      if (jsonPatch == null) {
        return;
      }

      JToken obj_op;
      if (!jsonPatch.TryGetValue("op", out obj_op)) {
        return;
      }

      JToken obj_path;
      if (!jsonPatch.TryGetValue("path", out obj_path)) {
        return;
      }

      JToken obj_value;
      // Value is optional because remove carries none.
      if (!jsonPatch.TryGetValue("value", out obj_value)) {
        obj_value = null;
      }

      // A path such as "/items/2" splits to ["items","2"]; empty segments from leading or doubled
      // slashes are dropped.
      string[] path = ((string)obj_path).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
      Action<object> reassign = null;
      // Resolves every segment except the last, so for ["items","2"] the owner is the items array
      // and "2" is what gets patched.
      object propertyOwner = GetPropertyValue(model, path, 0, path.Length - 1, ref reassign);
      // An unresolvable path drops the operation silently.
      if (propertyOwner == null) {
        return;
      }

      Patch((string)obj_op, propertyOwner, path[path.Length - 1], obj_value, reassign);
    }

    void Patch(string op, object model, string property, JToken value, Action<object> reassign) {
      Type modelType = model.GetType();
      if (typeof(IDictionary).IsAssignableFrom(modelType)) {
        PatchDictionary(op, (IDictionary)model, property, value);

        // Writes the dictionary back into its parent property, dictionary slot or array slot.
        reassign(model);
      } else if (typeof(Array).IsAssignableFrom(modelType)) {
        int index;
        if (!int.TryParse(property, out index)) {
          return;
        }

        Array array = (Array)model;
        ConstructorInfo ci = modelType.GetConstructor(new Type[] { typeof(int) });

        switch (op) {
          case "add":
            // Add only appends: the index must equal the current length, e.g. index 3 on a
            // length-3 array gives a length-4 copy with the value at 3.
            if (index != array.Length) {
              return;
            }
            // Arrays cannot grow, so a new array is built through the array type's int-length
            // constructor and swapped in via reassign.
            Array newArray = (Array)ci.Invoke(new object[] { array.Length + 1 });
            for (int i = 0; i < array.Length; ++i) {
              newArray.SetValue(array.GetValue(i), i);
            }
            newArray.SetValue(BuildValue(modelType.GetElementType(), value), index);
            reassign(newArray);
            break;
          case "replace":
            var jsonValue = value as JValue;
            if (jsonValue == null) {
              break;
            }

            // Replace changes the existing array in place and only accepts scalar values,
            // converted to the element type.
            array.SetValue(Convert.ChangeType(jsonValue.Value, modelType.GetElementType()), index);
            break;
          case "remove":
            // Removing index 1 from [a,b,c]: i=0 goes to 0, i=1 is skipped, i=2 goes to 1, giving
            // [a,c].
            Array shortArray = (Array)ci.Invoke(new object[] { array.Length - 1 });
            int removeIndex = int.Parse(property);
            for (int i = 0; i < array.Length; ++i) {
              if (i != removeIndex) {
                int newIndex = (i <= removeIndex) ? i : i - 1;
                shortArray.SetValue(array.GetValue(i), newIndex);
              }
            }

            reassign(shortArray);
            break;
        }
      } else {
        // The property is found by its JSON name, not its C# name, and may be non-public.
        var pi = GetProperty(model, property);
        if (pi == null) {
          return;
        }

        switch (op) {
          case "add":
          case "replace": {
              var newObject = value as JObject;
              var newArray = value as JArray;
              var newValue = value as JValue;
              object val = null;
              if (newObject != null) {
                if (pi.PropertyType is IDictionary) {
                  val = ConvertDictionary(newObject, pi.PropertyType);
                } else {
                  // JSON objects are deserialized into a new instance of the property type,
                  // replacing the old value entirely.
                  var serializer = new JsonSerializer();
                  val = serializer.Deserialize(newObject.CreateReader(), pi.PropertyType);
                }
              } else if (newArray != null) {
                // JSON arrays become a fresh array of the property's element type.
                val = ConvertArray(newArray, pi.PropertyType);
              } else if (newValue != null) {
                if (pi.PropertyType.IsEnum) {
                  // Enums are set from the raw value, so a JSON 2 becomes the enum member with
                  // value 2.
                  val = Enum.ToObject(pi.PropertyType, newValue.Value);
                } else {
                  // Scalars are converted to the property type, e.g. a JSON integer read as long
                  // into an int property.
                  val = Convert.ChangeType(newValue.Value, pi.PropertyType);
                }
              }
              // A value that is none of object, array or scalar leaves val null.
              pi.SetValue(model, val, null);
              break;
            }
          case "remove":
            // Remove resets the property to its type's default: 0 for an int, null for a
            // reference.
            pi.SetValue(model, GetDefault(pi.PropertyType), null);
            break;
        }
      }
    }

    /// <summary>
    /// Only scalar items are copied; a nested object or array leaves that slot at the element
    /// default.
    /// </summary>
    object ConvertArray(JArray value, Type arrayType) {
      Array array = Array.CreateInstance(arrayType.GetElementType(), value.Count);

      for (int i = 0; i < value.Count; ++i) {
        JValue item = value[i] as JValue;
        if (item == null) {
          continue;
        }

        array.SetValue(Convert.ChangeType(item.Value, arrayType.GetElementType()), i);
      }

      return array;
    }

    object ConvertDictionary(JObject value, Type dictionaryType) {
      if (value == null) {
        return null;
      }

      // The dictionary type needs a public parameterless constructor.
      IDictionary dictionary = Activator.CreateInstance(dictionaryType) as IDictionary;
      foreach (var item in value) {
        AddDictionary(dictionary, item.Key, item.Value);
      }

      return dictionary;
    }

    /// <summary>
    /// Value types get their zero value; reference types get null.
    /// </summary>
    public static object GetDefault(Type type) {
      if (type.IsValueType) {
        return Activator.CreateInstance(type);
      }
      return null;
    }

    void PatchDictionary(string op, IDictionary dictionary, string name, JToken value) {

      switch (op) {
        case "add":
          AddDictionary(dictionary, name, value);
          break;
        case "replace":
          ReplaceDictionary(dictionary, name, value);
          break;
        case "remove":
          // The path segment is converted to the dictionary's first generic argument, so "7"
          // becomes 7 for an int-keyed dictionary.
          object key = Convert.ChangeType(name, dictionary.GetType().GetGenericArguments()[0]);
          dictionary.Remove(key);
          break;
      }
    }

    /// <summary>
    /// Recurses one segment at a time until index reaches lastIndex; each step replaces reassign,
    /// so it ends up writing into the parent of the returned owner.
    /// </summary>
    object GetPropertyValue(object model, string[] path, int index, int lastIndex, ref Action<object> reassign) {
      if (index >= lastIndex) {
        return model;
      }

      string property = path[index];
      object propertyValue = GetPropertyValue(model, property, ref reassign);

      if (propertyValue == null) {
        return null;
      }

      return GetPropertyValue(propertyValue, path, index + 1, lastIndex, ref reassign);
    }

    object GetPropertyValue(object model, string propertyName, ref Action<object> reassign) {
      if (typeof(System.Collections.IDictionary).IsAssignableFrom(model.GetType())) {
        var dictionary = model as IDictionary;
        var keyType = GetDictionaryKeyType(dictionary);

        object key = Convert.ChangeType(propertyName, keyType);
        if (dictionary.Contains(key)) {
          // A null argument re-stores the current entry, which lets a caller write back a value it
          // mutated in place.
          reassign = (value) => { 
            if (value == null) {
              value = dictionary[key];
            }
            dictionary[key] = value;
          };
          return dictionary[key];
        }

        // A missing key stops the walk rather than creating the entry.
        return null;
      }
      else if (model.GetType().IsArray) {
        int index;
        if (!int.TryParse(propertyName, out index)) {
          return null;
        }
        // The index is not range-checked here; an out-of-range index makes the array access below
        // throw.
        reassign = (value) => { 
          if (value == null) {
            value = ((Array)model).GetValue(index);
          }
          ((Array)model).SetValue(value, index);
        };
        return ((Array)model).GetValue(index);
      }

      PropertyInfo pi = GetProperty(model, propertyName);
      if (pi == null) {
        return null;
      }

      // Captured property and model let the caller assign back through the setter later.
      reassign = (value) => {
        if (value == null) {
          value = pi.GetValue(model, null);
        }
        pi.SetValue(model, value, null);
      };

      return pi.GetValue(model, null);
    }

    void ReplaceDictionary(IDictionary dictionary, string propertyName, JToken propertyValue) {
      var keyType = GetDictionaryKeyType(dictionary);
      var valueType = GetDictionaryValueType(dictionary);

      object key = Convert.ChangeType(propertyName, keyType);
      // Replace never creates a key; a missing key drops the operation.
      if (!dictionary.Contains(key)) {
        return;
      }

      object val = BuildValue(valueType, propertyValue);

      dictionary[key] = val;
    }

    void AddDictionary(IDictionary dictionary, string propertyName, JToken propertyValue) {
      Type keyType = GetDictionaryKeyType(dictionary);
      Type valueType = GetDictionaryValueType(dictionary);

      object key = Convert.ChangeType(propertyName, keyType);
      // Add never overwrites; an existing key keeps its value.
      if (dictionary.Contains(key)) {
        return;
      }

      object val = BuildValue(valueType, propertyValue);

      dictionary.Add(key, val);
    }

    object BuildValue(Type type, JToken propertyValue) {
      object val;

      // Primitives and strings come from a scalar token; anything else returns null.
      if (type.IsPrimitive || type == typeof(string)) {
        var primitiveVal = propertyValue as JValue;
        if (primitiveVal == null) {
          return null;
        }
        val = Convert.ChangeType(primitiveVal.Value, type);
      }
      else if (typeof(IDictionary).IsAssignableFrom(type)) {
        var dictionaryVal = propertyValue as JObject;

        val = ConvertDictionary(dictionaryVal, type);
      }
      else if (type.IsArray) {
        var arrayVal = propertyValue as JArray;
        val = ConvertArray(arrayVal, type);
      }
      else {
        // Other types need a parameterless constructor and are filled by applying the JSON object
        // as a patch on the new instance via UpdateHandler.UpdateModel.
        val = Activator.CreateInstance(type);
        UpdateHandler.UpdateModel(val, propertyValue as JObject);
      }

      return val;
    }

    PropertyInfo GetProperty(object model, string jsonName) {
      // Includes non-public properties; the first one whose JsonProperty name matches wins, and
      // properties without the attribute are never matched.
      var properties = model.GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
      foreach (PropertyInfo pi in properties) {
        var attribute = pi.GetCustomAttribute<JsonPropertyAttribute>();
        if (attribute != null && attribute.PropertyName == jsonName) {
          return pi;
        }
      }

      return null;
    }

    /// <summary>
    /// Assumes a generic dictionary such as Dictionary&lt;K,V&gt;; a non-generic IDictionary has no
    /// generic arguments and the index throws.
    /// </summary>
    Type GetDictionaryKeyType(IDictionary dict) {
      return dict.GetType().GetGenericArguments()[0];
    }

    Type GetDictionaryValueType(IDictionary dict) {
      return dict.GetType().GetGenericArguments()[1];
    }
  }
}
