/*
 * Converts one difficulty row to and from a Thrift struct with a required i64 Id and optional Name
 * and NameLK strings. Unlike the other rows it derives from LocalizedDataModel, and its
 * LocalizedName property in the other partial part looks up NameLK. The string setters mark
 * presence in __isset, and Read assigns through them. Write emits each string only when it is
 * flagged and not null, and Read throws INVALID_DATA when Id is missing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the Difficulty table, serialized as a Thrift struct with field IDs 1 to 3. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class Difficulty : BridaFen.Pulse.Domain.Models.LocalizedDataModel, IDifficulty, TBase
	{
		public Isset __isset;

		public long Id { get; set; }

		private string _name;

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				__isset.name = true;
				this._name = value;
			}
		}

		private string _nameLK;

		/// <summary>
		/// NameLK is the key that LocalizedName looks up; if it was never set it stays null and is
		/// not written.
		/// </summary>
		public string NameLK
		{
			get
			{
				return _nameLK;
			}
			set
			{
				__isset.nameLK = true;
				this._nameLK = value;
			}
		}

		[Serializable]
		public struct Isset
		{
			public bool name;
			public bool nameLK;
		}

		public Difficulty()
		{
		}

		/// <summary>
		/// Id is the only required field, so it is the only constructor argument; Name and NameLK
		/// start null and unflagged.
		/// </summary>
		public Difficulty(long id) : this()
		{
			this.Id = id;
		}

		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				// Anything other than field 1 as I64, or fields 2 and 3 as strings, is skipped, so
				// only a missing Id can make the read fail.
				switch (field.ID)
				{
					case 1:
						if (field.Type == TType.I64)
						{
							Id = iprot.ReadI64();
							isset_id1 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.String)
						{
							Name = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.String)
						{
							NameLK = iprot.ReadString();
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
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("Difficulty");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			if (Name != null && __isset.name)
			{
				field.Name = "name";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Name);
				oprot.WriteFieldEnd();
			}
			// A difficulty decoded without NameLK is written back without it too, since Read never
			// calls the setter for a field that is absent.
			if (NameLK != null && __isset.nameLK)
			{
				field.Name = "nameLK";
				field.Type = TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(NameLK);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("Difficulty(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",Name: ");
			__sb.Append(Name);
			__sb.Append(",NameLK: ");
			__sb.Append(NameLK);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
