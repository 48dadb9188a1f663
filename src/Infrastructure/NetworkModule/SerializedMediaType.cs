/*
 * Adapts an ISerializer to the network library's media type. Marshall serializes outgoing objects,
 * ParseResponseStream reads the response stream into a string, and Unmarshall deserializes the
 * string body into T.
 */
using System.IO;
using BridaFen.EvreRix;
using BridaFen.Infrastructure.SerializationModule;
using System.Text;

namespace BridaFen.Infrastructure.NetworkModule
{
    public class SerializedMediaType : MediaType
    {
        private readonly ISerializer _serializer;

        public SerializedMediaType(ISerializer serializer)
        {
            _serializer = serializer;
        }

        public object Marshall(object o)
        {
            return _serializer.Serialize(o);
        }

        public T Unmarshall<T>(RestResponse response)
        {
            return _serializer.Deserialize<T>((string)response.Body);
        }

        public object ParseResponseStream(RestResponse response)
        {
            // The response's declared character set chooses the decoder, and Encoding.GetEncoding
            // throws for an unknown or null name.
            using (var sr = new StreamReader(response.Stream, Encoding.GetEncoding(response.CharacterSet)))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
