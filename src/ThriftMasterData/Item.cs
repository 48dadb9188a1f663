/*
 * Converts one item row to and from a Thrift struct: a required 64-bit Id, a required 32-bit
 * EffectId and nine optional strings. Read sends each field by ID through its property setter
 * until the stop marker, then throws if either required value never arrived. Write emits the two
 * required values unconditionally and each string only when its __isset flag is raised and the
 * value is non-null. The flags are the state the setters, Read and Write share. The partial class
 * elsewhere turns NameLK and DescLK into display text, so those keys are the ones that matter for
 * localization.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the Item table, serialized as a Thrift struct with field IDs 1 to 11. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class Item : BridaFen.Pulse.Domain.Models.LocalizedDataModel, IItem, TBase
	{
		/// <summary>
		/// One flag per optional string, raised by its setter. Being public, a flag can be cleared
		/// to leave a value in memory but drop it from Write's output.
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
			set
			{
				// The flag is raised even when value is null; Write still omits the field because
				// it also tests for null.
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
				// NameLK is the key the localized name is looked up by, so a row without it yields
				// whatever the lookup returns for null.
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

		private string _infoHeaderLK;

		public string InfoHeaderLK
		{
			get
			{
				return _infoHeaderLK;
			}
			set
			{
				__isset.infoHeaderLK = true;
				this._infoHeaderLK = value;
			}
		}

		private string _infoTitleLK;

		public string InfoTitleLK
		{
			get
			{
				return _infoTitleLK;
			}
			set
			{
				__isset.infoTitleLK = true;
				this._infoTitleLK = value;
			}
		}

		private string _infoBodyLK;

		public string InfoBodyLK
		{
			get
			{
				return _infoBodyLK;
			}
			set
			{
				__isset.infoBodyLK = true;
				this._infoBodyLK = value;
			}
		}

		/// <summary>
		/// Required and 32-bit, unlike the 64-bit Id, so it must arrive on the wire as I32 to
		/// count.
		/// </summary>
		public int EffectId { get; set; }

		private string _analyticKey;

		public string AnalyticKey
		{
			get
			{
				return _analyticKey;
			}
			set
			{
				__isset.analyticKey = true;
				this._analyticKey = value;
			}
		}

		private string _iconString;

		public string IconString
		{
			get
			{
				return _iconString;
			}
			set
			{
				__isset.iconString = true;
				this._iconString = value;
			}
		}

		[Serializable]
		public struct Isset
		{
			public bool name;
			public bool nameLK;
			public bool desc;
			public bool descLK;
			public bool infoHeaderLK;
			public bool infoTitleLK;
			public bool infoBodyLK;
			public bool analyticKey;
			public bool iconString;
		}

		/// <summary>
		/// Leaves Id and EffectId at 0, which Write sends as real values.
		/// </summary>
		public Item()
		{
		}

		/// <summary>
		/// Sets only the two required fields; all nine strings stay null and unflagged.
		/// </summary>
		public Item(long id, int effectId) : this()
		{
			this.Id = id;
			this.EffectId = effectId;
		}

		/// <summary>
		/// Fields may come in any order, and a repeated ID overwrites the earlier value. Required
		/// presence lives in locals rather than __isset, so it is checked once the stop marker is
		/// reached.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			bool isset_effectId9 = false;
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
						// A known ID with the wrong wire type is skipped instead of rejected, so a
						// required field of the wrong type looks the same as a missing one.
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
						if (field.Type == TType.String)
						{
							InfoHeaderLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.String)
						{
							InfoTitleLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.String)
						{
							InfoBodyLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						// Example: an EffectId of 4 sent as I64 goes to Skip, this flag stays
						// false, and Read throws INVALID_DATA after the loop even though Id
						// arrived.
						if (field.Type == TType.I32)
						{
							EffectId = iprot.ReadI32();
							isset_effectId9 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.String)
						{
							AnalyticKey = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.String)
						{
							IconString = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are consumed and ignored, so data with added fields still reads.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// The exception does not say which field was missing, and any strings already read
			// stay assigned on this instance.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_effectId9)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("Item");
			oprot.WriteStructBegin(struc);
			// This one TField is reused, so every block sets the name, type and ID before
			// WriteFieldBegin.
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			// Both tests are needed: the flag alone would let a null through, and the value alone
			// would ignore a flag that was cleared.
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
			if (InfoHeaderLK != null && __isset.infoHeaderLK)
			{
				field.Name = "infoHeaderLK";
				field.Type = TType.String;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(InfoHeaderLK);
				oprot.WriteFieldEnd();
			}
			if (InfoTitleLK != null && __isset.infoTitleLK)
			{
				field.Name = "infoTitleLK";
				field.Type = TType.String;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(InfoTitleLK);
				oprot.WriteFieldEnd();
			}
			if (InfoBodyLK != null && __isset.infoBodyLK)
			{
				field.Name = "infoBodyLK";
				field.Type = TType.String;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(InfoBodyLK);
				oprot.WriteFieldEnd();
			}
			// Always written, between the optional strings, keeping the output in ID order.
			field.Name = "effectId";
			field.Type = TType.I32;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(EffectId);
			oprot.WriteFieldEnd();
			if (AnalyticKey != null && __isset.analyticKey)
			{
				field.Name = "analyticKey";
				field.Type = TType.String;
				field.ID = 10;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(AnalyticKey);
				oprot.WriteFieldEnd();
			}
			if (IconString != null && __isset.iconString)
			{
				field.Name = "iconString";
				field.Type = TType.String;
				field.ID = 11;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(IconString);
				oprot.WriteFieldEnd();
			}
			// The stop marker is what ends the reading loop on the other side.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Lists every field in ID order on one line; a null string appends nothing, so an unset
		/// field shows as an empty value.
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("Item(");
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
			__sb.Append(",InfoHeaderLK: ");
			__sb.Append(InfoHeaderLK);
			__sb.Append(",InfoTitleLK: ");
			__sb.Append(InfoTitleLK);
			__sb.Append(",InfoBodyLK: ");
			__sb.Append(InfoBodyLK);
			__sb.Append(",EffectId: ");
			__sb.Append(EffectId);
			__sb.Append(",AnalyticKey: ");
			__sb.Append(AnalyticKey);
			__sb.Append(",IconString: ");
			__sb.Append(IconString);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
