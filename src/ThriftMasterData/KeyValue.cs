/*
 * Holds one key and value pair of strings and moves it to and from a Thrift protocol. Property
 * setters record presence in __isset, Read fills properties through those setters, and Write sends
 * only fields that are both flagged and non-null, so a field round-trips only when it was
 * assigned. Both fields are optional, so Read never rejects a struct for missing data, and an
 * empty struct leaves both values null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the KeyValue table, serialized as a Thrift struct with field IDs 1 to 2. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class KeyValue : BridaFen.Pulse.Domain.Models.MasterDataModel, IKeyValue, TBase
	{
		/// <summary>
		/// Public struct field: code that sets __isset.key to false directly keeps the stored
		/// string but stops Write from sending it.
		/// </summary>
		public Isset __isset;

		private string _key;

		public string Key
		{
			get
			{
				return _key;
			}
			set
			{
				// The flag is set before storing, and even for null; Write still skips a null
				// value because it checks both.
				__isset.key = true;
				this._key = value;
			}
		}

		private string _value;

		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				__isset.value = true;
				this._value = value;
			}
		}

		[Serializable]
		public struct Isset
		{
			public bool key;
			public bool value;
		}

		public KeyValue()
		{
		}

		public void Read(TProtocol iprot)
		{
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				// Unknown IDs and known IDs with an unexpected type are both skipped, so
				// mismatched data still parses and leaves the property untouched.
				switch (field.ID)
				{
					case 1:
						if (field.Type == TType.String)
						{
							Key = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.String)
						{
							Value = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("KeyValue");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			if (Key != null && __isset.key)
			{
				field.Name = "key";
				field.Type = TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Key);
				oprot.WriteFieldEnd();
			}
			if (Value != null && __isset.value)
			{
				field.Name = "value";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Value);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("KeyValue(");
			__sb.Append("Key: ");
			__sb.Append(Key);
			__sb.Append(",Value: ");
			__sb.Append(Value);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
