/*
 * Json.NET serializer that writes every IDataRef as its bare id and, when reading, rebuilds the
 * reference through the IDataContext given to the constructor. That context travels in the
 * settings' StreamingContext. Both the converter and DataRef's deserialization callback read it
 * from there.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;

namespace BridaFen.Infrastructure.SerializationModule
{
    public class JsonDotNetSerializer : ISerializer
    {
        private readonly JsonSerializerSettings _settings;

        public JsonDotNetSerializer(IDataContext dataContext)
        {
            this.dataContext = dataContext;
            _settings = new JsonSerializerSettings{
            Context = new StreamingContext(StreamingContextStates.Other, dataContext),
                Converters = new List<JsonConverter>
                {
                    new DataRefConverter(),
                }
            };
        }

        public IDataContext dataContext { get; private set; }

        public string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj, Formatting.None, _settings);
        }

        public T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, _settings);
        }

        class DataRefConverter : JsonConverter
        {
            public override bool CanRead { get { return true; } }
            public override bool CanWrite { get { return true; } }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                if (value == null)
                {
                    return;
                }
                // Only the id is written, so the referenced item itself never appears in the JSON.
                writer.WriteValue(((IDataRef)value).id);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                var jToken = JToken.ReadFrom(reader);
                if (jToken.Type == JTokenType.Null)
                {
                    return null;
                }

                var id = jToken.ToString();
                // This cast relies on the StreamingContext set in the constructor holding an
                // IDataContext.
                var context = (IDataContext)serializer.Context.Context;

                // The first generic argument is the referenced item type, for example DataRef<T>
                // gives T.
                var genericArgs = objectType.GetGenericArguments();
                var dataRefType = genericArgs[0];

                // If the context already has the item, the DataRef(T) constructor is used.
                // Otherwise DataRef(id, context) defers the lookup to the first read of value.
                var data = context.Get(dataRefType, id);
                if (data != null)
                {
                    return Activator.CreateInstance(objectType, new object[] { data });
                }

                return Activator.CreateInstance(objectType, new object[] { id, context });
            }

            public override bool CanConvert(Type objectType)
            {
                // Any type that implements IDataRef is handled, but ReadJson assumes a generic
                // type whose first argument is the item type.
                return typeof(IDataRef).IsAssignableFrom(objectType);
            }
        }
    }
}
