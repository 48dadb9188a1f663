// Stand-in for the Apache Thrift runtime: a transport over a byte array, or growing as it is written.
using System.IO;

namespace Thrift.Transport
{
	public class TMemoryBuffer : TTransport
	{
		private readonly MemoryStream stream;

		public TMemoryBuffer()
		{
			stream = new MemoryStream();
		}

		public TMemoryBuffer(byte[] data, bool copy)
		{
			stream = new MemoryStream(copy ? (byte[])data.Clone() : data);
		}

		public override int Read(byte[] buf, int off, int len)
		{
			return stream.Read(buf, off, len);
		}

		public override void Write(byte[] buf, int off, int len)
		{
			stream.Write(buf, off, len);
		}

		public byte[] GetBuffer()
		{
			return stream.ToArray();
		}
	}
}
