// Stand-in for the Apache Thrift runtime: the compact protocol (varints, zigzag integers, field-id deltas).
using System.Buffers.Binary;
using System.Collections.Generic;
using Thrift.Transport;

namespace Thrift.Protocol
{
	public class TCompactProtocol : TProtocol
	{
		private const byte CompactStop = 0;
		private const byte CompactTrue = 1;
		private const byte CompactFalse = 2;

		private readonly Stack<short> lastFieldIds = new Stack<short>();
		private readonly byte[] one = new byte[1];
		private readonly byte[] eight = new byte[8];
		private short lastFieldId;
		private TField? pendingBoolField;
		private bool? pendingBoolValue;

		public TCompactProtocol(TTransport trans)
			: base(trans)
		{
		}

		private static byte CompactType(TType type)
		{
			switch (type)
			{
				case TType.Stop: return CompactStop;
				case TType.Bool: return CompactTrue;
				case TType.Byte: return 3;
				case TType.I16: return 4;
				case TType.I32: return 5;
				case TType.I64: return 6;
				case TType.Double: return 7;
				case TType.String: return 8;
				case TType.List: return 9;
				case TType.Set: return 10;
				case TType.Map: return 11;
				case TType.Struct: return 12;
				default: throw new TProtocolException(TProtocolException.INVALID_DATA, "No compact type for " + type);
			}
		}

		private static TType WireType(int compact)
		{
			switch (compact)
			{
				case CompactStop: return TType.Stop;
				case CompactTrue:
				case CompactFalse: return TType.Bool;
				case 3: return TType.Byte;
				case 4: return TType.I16;
				case 5: return TType.I32;
				case 6: return TType.I64;
				case 7: return TType.Double;
				case 8: return TType.String;
				case 9: return TType.List;
				case 10: return TType.Set;
				case 11: return TType.Map;
				case 12: return TType.Struct;
				default: throw new TProtocolException(TProtocolException.INVALID_DATA, "Unknown compact type " + compact);
			}
		}

		private void WriteRawByte(byte b)
		{
			one[0] = b;
			Transport.Write(one, 0, 1);
		}

		private void WriteVarint(ulong n)
		{
			while (n >= 0x80)
			{
				WriteRawByte((byte)(n | 0x80));
				n >>= 7;
			}
			WriteRawByte((byte)n);
		}

		private byte ReadRawByte()
		{
			Transport.ReadAll(one, 0, 1);
			return one[0];
		}

		private ulong ReadVarint(int maxBytes)
		{
			ulong result = 0;
			for (int shift = 0, i = 0; i < maxBytes; shift += 7, i++)
			{
				byte b = ReadRawByte();
				result |= (ulong)(b & 0x7F) << shift;
				if ((b & 0x80) == 0)
				{
					return result;
				}
			}
			throw new TProtocolException(TProtocolException.INVALID_DATA, "Varint longer than " + maxBytes + " bytes");
		}

		private int ReadSize()
		{
			int size = (int)(uint)ReadVarint(5);
			if (size < 0)
			{
				throw new TProtocolException(TProtocolException.NEGATIVE_SIZE, "Negative size " + size);
			}
			return size;
		}

		private void WriteFieldHeader(TField field, byte compactType)
		{
			int delta = field.ID - lastFieldId;
			if (delta > 0 && delta <= 15)
			{
				WriteRawByte((byte)(delta << 4 | compactType));
			}
			else
			{
				WriteRawByte(compactType);
				WriteI16(field.ID);
			}
			lastFieldId = field.ID;
		}

		private void WriteCollectionBegin(TType elementType, int count)
		{
			if (count <= 14)
			{
				WriteRawByte((byte)(count << 4 | CompactType(elementType)));
			}
			else
			{
				WriteRawByte((byte)(0xF0 | CompactType(elementType)));
				WriteVarint((uint)count);
			}
		}

		private void ReadCollectionBegin(out TType elementType, out int count)
		{
			byte header = ReadRawByte();
			count = header >> 4;
			if (count == 15)
			{
				count = ReadSize();
			}
			elementType = WireType(header & 0x0F);
		}

		public override void WriteStructBegin(TStruct struc)
		{
			lastFieldIds.Push(lastFieldId);
			lastFieldId = 0;
		}

		public override void WriteStructEnd()
		{
			lastFieldId = lastFieldIds.Pop();
		}

		public override void WriteFieldBegin(TField field)
		{
			if (field.Type == TType.Bool)
			{
				pendingBoolField = field;
			}
			else
			{
				WriteFieldHeader(field, CompactType(field.Type));
			}
		}

		public override void WriteFieldEnd()
		{
		}

		public override void WriteFieldStop()
		{
			WriteRawByte(CompactStop);
		}

		public override void WriteMapBegin(TMap map)
		{
			if (map.Count == 0)
			{
				WriteRawByte(0);
			}
			else
			{
				WriteVarint((uint)map.Count);
				WriteRawByte((byte)(CompactType(map.KeyType) << 4 | CompactType(map.ValueType)));
			}
		}

		public override void WriteMapEnd()
		{
		}

		public override void WriteListBegin(TList list)
		{
			WriteCollectionBegin(list.ElementType, list.Count);
		}

		public override void WriteListEnd()
		{
		}

		public override void WriteSetBegin(TSet set)
		{
			WriteCollectionBegin(set.ElementType, set.Count);
		}

		public override void WriteSetEnd()
		{
		}

		public override void WriteBool(bool b)
		{
			byte value = b ? CompactTrue : CompactFalse;
			if (pendingBoolField.HasValue)
			{
				WriteFieldHeader(pendingBoolField.Value, value);
				pendingBoolField = null;
			}
			else
			{
				WriteRawByte(value);
			}
		}

		public override void WriteByte(sbyte b)
		{
			WriteRawByte((byte)b);
		}

		public override void WriteI16(short i16)
		{
			WriteI32(i16);
		}

		public override void WriteI32(int i32)
		{
			WriteVarint((uint)((i32 << 1) ^ (i32 >> 31)));
		}

		public override void WriteI64(long i64)
		{
			WriteVarint((ulong)((i64 << 1) ^ (i64 >> 63)));
		}

		public override void WriteDouble(double d)
		{
			BinaryPrimitives.WriteDoubleLittleEndian(eight, d);
			Transport.Write(eight, 0, 8);
		}

		public override void WriteBinary(byte[] b)
		{
			WriteVarint((uint)b.Length);
			Transport.Write(b, 0, b.Length);
		}

		public override TStruct ReadStructBegin()
		{
			lastFieldIds.Push(lastFieldId);
			lastFieldId = 0;
			return new TStruct(string.Empty);
		}

		public override void ReadStructEnd()
		{
			lastFieldId = lastFieldIds.Pop();
		}

		public override TField ReadFieldBegin()
		{
			byte header = ReadRawByte();
			if (header == CompactStop)
			{
				return new TField(string.Empty, TType.Stop, 0);
			}
			int compactType = header & 0x0F;
			int delta = header >> 4;
			short id = delta == 0 ? ReadI16() : (short)(lastFieldId + delta);
			TType type = WireType(compactType);
			if (type == TType.Bool)
			{
				pendingBoolValue = compactType == CompactTrue;
			}
			lastFieldId = id;
			return new TField(string.Empty, type, id);
		}

		public override void ReadFieldEnd()
		{
		}

		public override TMap ReadMapBegin()
		{
			int count = ReadSize();
			byte types = count == 0 ? (byte)0 : ReadRawByte();
			return new TMap(WireType(types >> 4), WireType(types & 0x0F), count);
		}

		public override void ReadMapEnd()
		{
		}

		public override TList ReadListBegin()
		{
			ReadCollectionBegin(out TType elementType, out int count);
			return new TList(elementType, count);
		}

		public override void ReadListEnd()
		{
		}

		public override TSet ReadSetBegin()
		{
			ReadCollectionBegin(out TType elementType, out int count);
			return new TSet(elementType, count);
		}

		public override void ReadSetEnd()
		{
		}

		public override bool ReadBool()
		{
			if (pendingBoolValue.HasValue)
			{
				bool value = pendingBoolValue.Value;
				pendingBoolValue = null;
				return value;
			}
			return ReadRawByte() == CompactTrue;
		}

		public override sbyte ReadByte()
		{
			return (sbyte)ReadRawByte();
		}

		public override short ReadI16()
		{
			return (short)ReadI32();
		}

		public override int ReadI32()
		{
			uint n = (uint)ReadVarint(5);
			return (int)(n >> 1) ^ -(int)(n & 1);
		}

		public override long ReadI64()
		{
			ulong n = ReadVarint(10);
			return (long)(n >> 1) ^ -(long)(n & 1);
		}

		public override double ReadDouble()
		{
			Transport.ReadAll(eight, 0, 8);
			return BinaryPrimitives.ReadDoubleLittleEndian(eight);
		}

		public override byte[] ReadBinary()
		{
			byte[] buf = new byte[ReadSize()];
			Transport.ReadAll(buf, 0, buf.Length);
			return buf;
		}
	}
}
