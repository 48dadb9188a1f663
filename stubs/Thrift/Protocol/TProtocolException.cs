// Stand-in for the Apache Thrift runtime: the error raised for malformed or incomplete data.
namespace Thrift.Protocol
{
	public class TProtocolException : TException
	{
		public const int UNKNOWN = 0;
		public const int INVALID_DATA = 1;
		public const int NEGATIVE_SIZE = 2;

		public TProtocolException(int type)
			: this(type, "Thrift protocol error " + type)
		{
		}

		public TProtocolException(int type, string message)
			: base(message)
		{
			Type = type;
		}

		public int Type { get; private set; }
	}
}
