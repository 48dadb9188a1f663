/*
 * Passes outgoing objects through unchanged and returns response bodies as raw bytes.
 * ParseResponseStream copies the whole stream through ReadFully and returns null if reading
 * throws, while Unmarshall always returns the default of T.
 */
using BridaFen.EvreRix;
using System;
using System.IO;

namespace BridaFen.Pulse.Domain.Network.MediaTypes
{
    internal class MasterDataMediaType : MediaType
    {
        public static int increment = 1;

        public object Marshall(object o)
        {
            return o;
        }

        public T Unmarshall<T>(BridaFen.EvreRix.RestResponse response)
        {
            return default(T);
        }

        public object ParseResponseStream(RestResponse response)
        {
            try
            {
                return ReadFully(response.Stream);
            }
            catch(Exception)
            {
            }
            return null;
        }

        public byte[] ReadFully(Stream stream)
        {
            byte[] buffer = new byte[32768];
            using (MemoryStream ms = new MemoryStream())
            {
                while (true)
                {
                    // Reads in 32 KB chunks until Read returns zero, which marks the end of the
                    // stream.
                    int read = stream.Read(buffer, 0, buffer.Length);
                    if (read <= 0)
                        return ms.ToArray();
                    ms.Write(buffer, 0, read);
                }
            }
        }
    }
}
