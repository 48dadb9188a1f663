/*
 * Holds one Achievement master-data row and converts it to and from a Thrift protocol. Assigning a
 * string field through its setter records it in __isset. Write emits a string field only when it
 * is both set and non-null, while the numeric fields are always written. Read consumes fields by
 * ID until the Stop marker, skipping unknown IDs and mismatched types. It then throws if any
 * required numeric field never arrived. The other partial declaration builds the localized and
 * enum-typed members on top of these raw fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the Achievement table, serialized as a Thrift struct with field IDs 1 to 14. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class Achievement : BridaFen.Pulse.Domain.Models.LocalizedDataModel, IAchievement, TBase
	{
		/// <summary>
		/// Tracks which optional string fields have been assigned. Each setter sets its flag to
		/// true and nothing here resets it, so assigning null still counts as set. Write guards
		/// against that by also checking for null.
		/// </summary>
		public Isset __isset;

		/// <summary>
		/// Field 1 is required on the wire. It is a plain auto-property with no isset flag, so it
		/// stays 0 until assigned.
		/// </summary>
		public long Id { get; set; }

		public int Stat { get; set; }

		private string _title;

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				// Every assignment marks the field as set, including the one Read makes while
				// decoding.
				__isset.title = true;
				this._title = value;
			}
		}

		private string _titleLK;

		public string TitleLK
		{
			get
			{
				return _titleLK;
			}
			set
			{
				__isset.titleLK = true;
				this._titleLK = value;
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

		public int Amount { get; set; }

		public long RewardId { get; set; }

		public int ModType { get; set; }

		public long Modifier { get; set; }

		public int Slot { get; set; }

		public long UnlockedBy { get; set; }

		private string _detailsText;

		public string DetailsText
		{
			get
			{
				return _detailsText;
			}
			set
			{
				__isset.detailsText = true;
				this._detailsText = value;
			}
		}

		private string _detailsTextLK;

		public string DetailsTextLK
		{
			get
			{
				return _detailsTextLK;
			}
			set
			{
				__isset.detailsTextLK = true;
				this._detailsTextLK = value;
			}
		}

		/// <summary>
		/// Because Isset is a struct, a new Achievement starts with every flag false, and a copy of
		/// __isset doesn't share flags with the original.
		/// </summary>
		[Serializable]
		public struct Isset
		{
			public bool title;
			public bool titleLK;
			public bool desc;
			public bool descLK;
			public bool detailsText;
			public bool detailsTextLK;
		}

		/// <summary>
		/// Leaves the required numbers at 0, the strings null and every isset flag false.
		/// </summary>
		public Achievement()
		{
		}

		/// <summary>
		/// Sets only the required fields. The optional strings stay unset, and Write omits them
		/// until they are assigned.
		/// </summary>
		public Achievement(long id, int stat, int amount, long rewardId, int modType, long modifier, int slot, long unlockedBy) : this()
		{
			this.Id = id;
			this.Stat = stat;
			this.Amount = amount;
			this.RewardId = rewardId;
			this.ModType = modType;
			this.Modifier = modifier;
			this.Slot = slot;
			this.UnlockedBy = unlockedBy;
		}

		public void Read(TProtocol iprot)
		{
			// These local flags cover only the required fields. The suffix on each name is the
			// field's wire ID. They are checked after the struct ends, so one missing field throws
			// even when all the others were read.
			bool isset_id1 = false;
			bool isset_stat2 = false;
			bool isset_amount7 = false;
			bool isset_rewardId8 = false;
			bool isset_modType9 = false;
			bool isset_modifier10 = false;
			bool isset_slot11 = false;
			bool isset_unlockedBy12 = false;
			TField field;
			iprot.ReadStructBegin();
			// Reads fields in whatever order they arrive until the Stop marker. A repeated ID
			// simply overwrites the earlier value.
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
						// When the wire type doesn't match, the field is skipped instead of read.
						// Its required flag then stays false, and the checks after the loop throw.
						if (field.Type == TType.I64)
						{
							Id = iprot.ReadI64();
							isset_id1 = true;
						}
						else
						{
							// Skip consumes a value of the given type so the stream stays aligned
							// on the next field header.
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I32)
						{
							Stat = iprot.ReadI32();
							isset_stat2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.String)
						{
							// Assigning through the setter also sets __isset.title, so a title
							// that was read will be written back.
							Title = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.String)
						{
							TitleLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.String)
						{
							Desc = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.String)
						{
							DescLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I32)
						{
							Amount = iprot.ReadI32();
							isset_amount7 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.I64)
						{
							RewardId = iprot.ReadI64();
							isset_rewardId8 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.I32)
						{
							ModType = iprot.ReadI32();
							isset_modType9 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.I64)
						{
							Modifier = iprot.ReadI64();
							isset_modifier10 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.I32)
						{
							Slot = iprot.ReadI32();
							isset_slot11 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == TType.I64)
						{
							UnlockedBy = iprot.ReadI64();
							isset_unlockedBy12 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == TType.String)
						{
							DetailsText = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 14:
						if (field.Type == TType.String)
						{
							DetailsTextLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown field IDs are skipped, so a row that carries extra fields still
					// reads without error.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// The required-field checks run only after the whole struct is consumed. If one
			// throws, this object keeps every value read before the throw.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_stat2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_amount7)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_rewardId8)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_modType9)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_modifier10)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_slot11)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_unlockedBy12)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		/// <summary>
		/// Writes fields in ascending ID order. The eight required fields are always written, even
		/// when they still hold their defaults.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("Achievement");
			oprot.WriteStructBegin(struc);
			// One TField instance is reused. Each block sets Name, Type and ID again before
			// WriteFieldBegin, so a block can't inherit stale values.
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			field.Name = "stat";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Stat);
			oprot.WriteFieldEnd();
			// Optional strings are written only when they have been assigned and are not null. A
			// fresh instance therefore writes no strings.
			if (Title != null && __isset.title)
			{
				field.Name = "title";
				field.Type = TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Title);
				oprot.WriteFieldEnd();
			}
			if (TitleLK != null && __isset.titleLK)
			{
				field.Name = "titleLK";
				field.Type = TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(TitleLK);
				oprot.WriteFieldEnd();
			}
			if (Desc != null && __isset.desc)
			{
				field.Name = "desc";
				field.Type = TType.String;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Desc);
				oprot.WriteFieldEnd();
			}
			if (DescLK != null && __isset.descLK)
			{
				field.Name = "descLK";
				field.Type = TType.String;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(DescLK);
				oprot.WriteFieldEnd();
			}
			field.Name = "amount";
			field.Type = TType.I32;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Amount);
			oprot.WriteFieldEnd();
			field.Name = "rewardId";
			field.Type = TType.I64;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(RewardId);
			oprot.WriteFieldEnd();
			field.Name = "modType";
			field.Type = TType.I32;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(ModType);
			oprot.WriteFieldEnd();
			field.Name = "modifier";
			field.Type = TType.I64;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Modifier);
			oprot.WriteFieldEnd();
			field.Name = "slot";
			field.Type = TType.I32;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Slot);
			oprot.WriteFieldEnd();
			field.Name = "unlockedBy";
			field.Type = TType.I64;
			field.ID = 12;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(UnlockedBy);
			oprot.WriteFieldEnd();
			if (DetailsText != null && __isset.detailsText)
			{
				field.Name = "detailsText";
				field.Type = TType.String;
				field.ID = 13;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(DetailsText);
				oprot.WriteFieldEnd();
			}
			if (DetailsTextLK != null && __isset.detailsTextLK)
			{
				field.Name = "detailsTextLK";
				field.Type = TType.String;
				field.ID = 14;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(DetailsTextLK);
				oprot.WriteFieldEnd();
			}
			// The Stop marker ends the field list. Read's loop waits for it before running its
			// checks.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Builds a debug string of every field in declaration order. A null string appends
		/// nothing, so it appears as an empty value after its label.
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("Achievement(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",Stat: ");
			__sb.Append(Stat);
			__sb.Append(",Title: ");
			__sb.Append(Title);
			__sb.Append(",TitleLK: ");
			__sb.Append(TitleLK);
			__sb.Append(",Desc: ");
			__sb.Append(Desc);
			__sb.Append(",DescLK: ");
			__sb.Append(DescLK);
			__sb.Append(",Amount: ");
			__sb.Append(Amount);
			__sb.Append(",RewardId: ");
			__sb.Append(RewardId);
			__sb.Append(",ModType: ");
			__sb.Append(ModType);
			__sb.Append(",Modifier: ");
			__sb.Append(Modifier);
			__sb.Append(",Slot: ");
			__sb.Append(Slot);
			__sb.Append(",UnlockedBy: ");
			__sb.Append(UnlockedBy);
			__sb.Append(",DetailsText: ");
			__sb.Append(DetailsText);
			__sb.Append(",DetailsTextLK: ");
			__sb.Append(DetailsTextLK);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
