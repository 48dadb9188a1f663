/*
 * Holds one research tree row and converts it to and from a Thrift stream. Id, UnlockType,
 * UnlockCondition and DisplayOrder are required, and the five strings are optional. The optional
 * strings are tracked in __isset, whose flags their setters turn on. Read accepts fields in any
 * order, skips unknown IDs and mismatched types, and checks the required flags only after the
 * struct end. Write emits fields in ascending ID order and includes each optional string only when
 * it is flagged and non-null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the ResearchTree table, serialized as a Thrift struct with field IDs 1 to 9. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class ResearchTree : BridaFen.Pulse.Domain.Models.MasterDataModel, IResearchTree, TBase
	{
		/// <summary>
		/// Presence flags for the five optional strings. Only the setters turn a flag on, and
		/// nothing here clears one.
		/// </summary>
		public Isset __isset;

		/// <summary>
		/// Required field 1. A default-constructed row that never had Id assigned still writes it,
		/// as 0.
		/// </summary>
		public long Id { get; set; }

		private string _name;

		/// <summary>
		/// Assigning any value, null included, marks field 2 present. The remaining string
		/// properties follow the same rule.
		/// </summary>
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

		private string _bgImageId;

		public string BgImageId
		{
			get
			{
				return _bgImageId;
			}
			set
			{
				__isset.bgImageId = true;
				this._bgImageId = value;
			}
		}

		private string _treeBgImageId;

		public string TreeBgImageId
		{
			get
			{
				return _treeBgImageId;
			}
			set
			{
				__isset.treeBgImageId = true;
				this._treeBgImageId = value;
			}
		}

		/// <summary>
		/// Required field 6, a raw integer; no enum view or range check is applied in this class.
		/// </summary>
		public int UnlockType { get; set; }

		public int UnlockCondition { get; set; }

		/// <summary>
		/// Required field 8, stored and sent as a plain integer.
		/// </summary>
		public int DisplayOrder { get; set; }

		private string _researchUnlockReqLK;

		/// <summary>
		/// Optional field 9, the last field on the wire.
		/// </summary>
		public string ResearchUnlockReqLK
		{
			get
			{
				return _researchUnlockReqLK;
			}
			set
			{
				__isset.researchUnlockReqLK = true;
				this._researchUnlockReqLK = value;
			}
		}

		/// <summary>
		/// One flag per optional field. All flags start false, so a new row writes no optional
		/// field until its setter runs.
		/// </summary>
		[Serializable]
		public struct Isset
		{
			public bool name;
			public bool nameLK;
			public bool bgImageId;
			public bool treeBgImageId;
			public bool researchUnlockReqLK;
		}

		/// <summary>
		/// Leaves required fields at zero and optional fields unset.
		/// </summary>
		public ResearchTree()
		{
		}

		/// <summary>
		/// Sets only the four required fields. The five strings stay unflagged and are left out of
		/// Write until assigned.
		/// </summary>
		public ResearchTree(long id, int unlockType, int unlockCondition, int displayOrder) : this()
		{
			this.Id = id;
			this.UnlockType = unlockType;
			this.UnlockCondition = unlockCondition;
			this.DisplayOrder = displayOrder;
		}

		/// <summary>
		/// Fills this instance from iprot. A property is overwritten only when its field arrives,
		/// so a reused instance keeps earlier optional values and flags for fields the stream
		/// omits.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			// Local flags for the four required fields only. They are checked once the loop ends.
			bool isset_id1 = false;
			bool isset_unlockType6 = false;
			bool isset_unlockCondition7 = false;
			bool isset_displayOrder8 = false;
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				// A field of type Stop ends this struct's field list.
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
						// A field 2 that is not a string is skipped. The property keeps its
						// earlier value and is not flagged by this read.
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
							BgImageId = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.String)
						{
							TreeBgImageId = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						// For a required field, a wrong wire type means the value is skipped and
						// its flag stays false, so the checks below throw.
						if (field.Type == TType.I32)
						{
							UnlockType = iprot.ReadI32();
							isset_unlockType6 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I32)
						{
							UnlockCondition = iprot.ReadI32();
							isset_unlockCondition7 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.I32)
						{
							DisplayOrder = iprot.ReadI32();
							isset_displayOrder8 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.String)
						{
							ResearchUnlockReqLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown field IDs are skipped whole, so streams with extra fields still
					// load.
					default:
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// By this point ReadStructEnd has run, so the stream has already moved past this
			// struct when one of these throws.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_unlockType6)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_unlockCondition7)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_displayOrder8)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		/// <summary>
		/// Writes fields 1 to 9 in ascending ID order and finishes with the stop field Read waits
		/// for.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("ResearchTree");
			oprot.WriteStructBegin(struc);
			// The same TField is reused for every field, so Name, Type and ID must all be reset
			// before each WriteFieldBegin.
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			// The null check matters because assigning null through the setter still sets the
			// flag.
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
			if (BgImageId != null && __isset.bgImageId)
			{
				field.Name = "bgImageId";
				field.Type = TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(BgImageId);
				oprot.WriteFieldEnd();
			}
			if (TreeBgImageId != null && __isset.treeBgImageId)
			{
				field.Name = "treeBgImageId";
				field.Type = TType.String;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(TreeBgImageId);
				oprot.WriteFieldEnd();
			}
			field.Name = "unlockType";
			field.Type = TType.I32;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(UnlockType);
			oprot.WriteFieldEnd();
			field.Name = "unlockCondition";
			field.Type = TType.I32;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(UnlockCondition);
			oprot.WriteFieldEnd();
			field.Name = "displayOrder";
			field.Type = TType.I32;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(DisplayOrder);
			oprot.WriteFieldEnd();
			if (ResearchUnlockReqLK != null && __isset.researchUnlockReqLK)
			{
				field.Name = "researchUnlockReqLK";
				field.Type = TType.String;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(ResearchUnlockReqLK);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Builds a one-line debug string in field order. Null strings append nothing after their
		/// label.
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("ResearchTree(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",Name: ");
			__sb.Append(Name);
			__sb.Append(",NameLK: ");
			__sb.Append(NameLK);
			__sb.Append(",BgImageId: ");
			__sb.Append(BgImageId);
			__sb.Append(",TreeBgImageId: ");
			__sb.Append(TreeBgImageId);
			__sb.Append(",UnlockType: ");
			__sb.Append(UnlockType);
			__sb.Append(",UnlockCondition: ");
			__sb.Append(UnlockCondition);
			__sb.Append(",DisplayOrder: ");
			__sb.Append(DisplayOrder);
			__sb.Append(",ResearchUnlockReqLK: ");
			__sb.Append(ResearchUnlockReqLK);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
