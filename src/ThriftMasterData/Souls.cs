/*
 * Holds one soul record and moves it to and from a Thrift protocol. Five numeric fields are
 * required. The four strings (name, description and their LK keys) are optional and tracked by the
 * nested Isset flags, which each property setter raises. Write always emits the required fields
 * and emits an optional one only when it is flagged and non-null, in ID order 1 to 9 and then a
 * stop marker. Read accepts the fields in any order and fails if a required one is absent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the Souls table, serialized as a Thrift struct with field IDs 1 to 9. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class Souls : BridaFen.Pulse.Domain.Models.LocalizedDataModel, ISouls, TBase
	{
		/// <summary>
		/// Presence flags for the optional strings. The field is public, so a caller can clear a
		/// flag directly; that is the only way to unset one, because the setters only ever set a
		/// flag to true.
		/// </summary>
		public Isset __isset;

		public long Id { get; set; }

		private string _name;

		public string Name
		{
			get
			{
				return _name;
			}
			// Raises the flag even for a null value. Write still omits the field in that case
			// because it also checks for null.
			set
			{
				__isset.name = true;
				this._name = value;
			}
		}

		private string _nameLK;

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

		public int SellValue { get; set; }

		public long Rarity { get; set; }

		public int CardClass { get; set; }

		public int Affinity { get; set; }

		private string _description;

		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				__isset.description = true;
				this._description = value;
			}
		}

		private string _descriptionLK;

		public string DescriptionLK
		{
			get
			{
				return _descriptionLK;
			}
			set
			{
				__isset.descriptionLK = true;
				this._descriptionLK = value;
			}
		}

		[Serializable]
		public struct Isset
		{
			public bool name;
			public bool nameLK;
			public bool description;
			public bool descriptionLK;
		}

		public Souls()
		{
		}

		/// <summary>
		/// Takes only the required fields. The optional strings stay null with their flags false,
		/// so Write leaves out IDs 2, 3, 8 and 9 until they are assigned.
		/// </summary>
		public Souls(long id, int sellValue, long rarity, int cardClass, int affinity) : this()
		{
			this.Id = id;
			this.SellValue = sellValue;
			this.Rarity = rarity;
			this.CardClass = cardClass;
			this.Affinity = affinity;
		}

		/// <summary>
		/// Only the required fields have local flags here; the optional strings mark presence
		/// through their setters. Flags and values already on the instance are not cleared first,
		/// so a reused object keeps an earlier Name or Description when the new stream lacks it.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			bool isset_sellValue4 = false;
			bool isset_rarity5 = false;
			bool isset_cardClass6 = false;
			bool isset_affinity7 = false;
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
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
						// Reading the string through the property raises __isset.name, so a Read
						// followed by Write echoes the field back. A wrong wire type skips the
						// field and leaves the flag as it was.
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
					case 4:
						if (field.Type == TType.I32)
						{
							SellValue = iprot.ReadI32();
							isset_sellValue4 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I64)
						{
							Rarity = iprot.ReadI64();
							isset_rarity5 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.I32)
						{
							CardClass = iprot.ReadI32();
							isset_cardClass6 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I32)
						{
							Affinity = iprot.ReadI32();
							isset_affinity7 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.String)
						{
							Description = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.String)
						{
							DescriptionLK = iprot.ReadString();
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
			// These checks run after ReadStructEnd, so the stream is already past this struct even
			// on failure. Each one throws the same INVALID_DATA code, which does not say which
			// field was missing.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_sellValue4)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_rarity5)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_cardClass6)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_affinity7)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("Souls");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			// An optional string is written only when it is both non-null and flagged. For
			// example, Name set to "Ash" and then __isset.name set to false is left out.
			if (Name != null && __isset.name)
			{
				field.Name = "name";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Name);
				oprot.WriteFieldEnd();
			}
			if (NameLK != null && __isset.nameLK)
			{
				field.Name = "nameLK";
				field.Type = TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(NameLK);
				oprot.WriteFieldEnd();
			}
			// Required fields are written unconditionally. A default-constructed instance
			// therefore emits zeros for them, and those zeros pass Read's presence checks on the
			// other side.
			field.Name = "sellValue";
			field.Type = TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(SellValue);
			oprot.WriteFieldEnd();
			field.Name = "rarity";
			field.Type = TType.I64;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Rarity);
			oprot.WriteFieldEnd();
			field.Name = "cardClass";
			field.Type = TType.I32;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(CardClass);
			oprot.WriteFieldEnd();
			field.Name = "affinity";
			field.Type = TType.I32;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Affinity);
			oprot.WriteFieldEnd();
			if (Description != null && __isset.description)
			{
				field.Name = "description";
				field.Type = TType.String;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Description);
				oprot.WriteFieldEnd();
			}
			if (DescriptionLK != null && __isset.descriptionLK)
			{
				field.Name = "descriptionLK";
				field.Type = TType.String;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(DescriptionLK);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("Souls(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",Name: ");
			// A null string appends nothing, so an unset Name prints as an empty value after its
			// label.
			__sb.Append(Name);
			__sb.Append(",NameLK: ");
			__sb.Append(NameLK);
			__sb.Append(",SellValue: ");
			__sb.Append(SellValue);
			__sb.Append(",Rarity: ");
			__sb.Append(Rarity);
			__sb.Append(",CardClass: ");
			__sb.Append(CardClass);
			__sb.Append(",Affinity: ");
			__sb.Append(Affinity);
			__sb.Append(",Description: ");
			__sb.Append(Description);
			__sb.Append(",DescriptionLK: ");
			__sb.Append(DescriptionLK);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
