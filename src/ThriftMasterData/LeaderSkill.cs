/*
 * Carries one leader skill entry with an id, optional localized name and description strings, a
 * magnitude and two integer targets, and converts it to and from a Thrift protocol. Strings track
 * presence through __isset, while the four numeric fields are plain auto-properties that Read
 * tracks with local flags and Write always emits. Read consumes the whole struct before checking
 * that every numeric field arrived, so a failing Read leaves the object partly filled. The
 * four-argument constructor sets exactly those numeric fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the LeaderSkill table, serialized as a Thrift struct with field IDs 1 to 8. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class LeaderSkill : BridaFen.Pulse.Domain.Models.LocalizedDataModel, ILeaderSkill, TBase
	{
		/// <summary>
		/// One flag per string field; all start false, so a freshly built instance writes none of
		/// the strings.
		/// </summary>
		public Isset __isset;

		/// <summary>
		/// No presence flag: Write always sends Id, so an instance made with the empty constructor
		/// writes 0.
		/// </summary>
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

		private string _desc;

		public string Desc
		{
			get
			{
				return _desc;
			}
			set
			{
				__isset.desc = true;
				this._desc = value;
			}
		}

		private string _descLK;

		public string DescLK
		{
			get
			{
				return _descLK;
			}
			set
			{
				__isset.descLK = true;
				this._descLK = value;
			}
		}

		public double Magnitude { get; set; }

		public int AffinityAffected { get; set; }

		public int ClassAffected { get; set; }

		[Serializable]
		public struct Isset
		{
			public bool name;
			public bool nameLK;
			public bool desc;
			public bool descLK;
		}

		public LeaderSkill()
		{
		}

		/// <summary>
		/// Chains to the empty constructor, then assigns the fields Read treats as required; the
		/// strings stay unflagged until set.
		/// </summary>
		public LeaderSkill(long id, double magnitude, int affinityAffected, int classAffected) : this()
		{
			this.Id = id;
			this.Magnitude = magnitude;
			this.AffinityAffected = affinityAffected;
			this.ClassAffected = classAffected;
		}

		public void Read(TProtocol iprot)
		{
			// Local flags for the required fields; each turns true only when its field arrives
			// with the expected type, so a mistyped field is skipped and later counts as missing.
			bool isset_id1 = false;
			bool isset_magnitude6 = false;
			bool isset_affinityAffected7 = false;
			bool isset_classAffected8 = false;
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				// A repeated field ID overwrites the earlier value, since each case simply assigns
				// again.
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
					case 4:
						if (field.Type == TType.String)
						{
							Desc = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.String)
						{
							DescLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.Double)
						{
							Magnitude = iprot.ReadDouble();
							isset_magnitude6 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I32)
						{
							AffinityAffected = iprot.ReadI32();
							isset_affinityAffected7 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.I32)
						{
							ClassAffected = iprot.ReadI32();
							isset_classAffected8 = true;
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
			// Checked only after ReadStructEnd, so the stream is left past the whole struct even
			// when the data is rejected; properties read before this point keep their values.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_magnitude6)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_affinityAffected7)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_classAffected8)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("LeaderSkill");
			oprot.WriteStructBegin(struc);
			// One TField is reused for every field; its Name, Type and ID are overwritten before
			// each WriteFieldBegin.
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			// Both the flag and a non-null value are needed, so a Name explicitly set to null is
			// omitted instead of written.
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
			if (Desc != null && __isset.desc)
			{
				field.Name = "desc";
				field.Type = TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Desc);
				oprot.WriteFieldEnd();
			}
			if (DescLK != null && __isset.descLK)
			{
				field.Name = "descLK";
				field.Type = TType.String;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(DescLK);
				oprot.WriteFieldEnd();
			}
			// Required fields are written unconditionally, in ascending ID order alongside the
			// optional ones.
			field.Name = "magnitude";
			field.Type = TType.Double;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(Magnitude);
			oprot.WriteFieldEnd();
			field.Name = "affinityAffected";
			field.Type = TType.I32;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(AffinityAffected);
			oprot.WriteFieldEnd();
			field.Name = "classAffected";
			field.Type = TType.I32;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(ClassAffected);
			oprot.WriteFieldEnd();
			// WriteFieldStop emits the marker that Read's loop waits for as TType.Stop.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			// Null strings add nothing after their label, and Magnitude is formatted by
			// StringBuilder.Append(double) using the current culture.
			StringBuilder __sb = new StringBuilder("LeaderSkill(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",Name: ");
			__sb.Append(Name);
			__sb.Append(",NameLK: ");
			__sb.Append(NameLK);
			__sb.Append(",Desc: ");
			__sb.Append(Desc);
			__sb.Append(",DescLK: ");
			__sb.Append(DescLK);
			__sb.Append(",Magnitude: ");
			__sb.Append(Magnitude);
			__sb.Append(",AffinityAffected: ");
			__sb.Append(AffinityAffected);
			__sb.Append(",ClassAffected: ");
			__sb.Append(ClassAffected);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
