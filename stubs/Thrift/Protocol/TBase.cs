// Stand-in for the Apache Thrift runtime: the interfaces generated structs implement.
namespace Thrift.Protocol
{
	public interface TAbstractBase
	{
		void Write(TProtocol oprot);
	}

	public interface TBase : TAbstractBase
	{
		void Read(TProtocol iprot);
	}
}
