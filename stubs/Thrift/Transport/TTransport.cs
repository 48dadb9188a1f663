// Stand-in for the Apache Thrift runtime: the byte source and sink a protocol reads and writes.
namespace Thrift.Transport
{
	public abstract class TTransport
	{
		public abstract int Read(byte[] buf, int off, int len);

		public abstract void Write(byte[] buf, int off, int len);

		public void ReadAll(byte[] buf, int off, int len)
		{
			int got = 0;
			while (got < len)
			{
				int n = Read(buf, off + got, len - got);
				if (n <= 0)
				{
					throw new TException("End of data: " + got + " of " + len + " bytes read");
				}
				got += n;
			}
		}
	}
}
