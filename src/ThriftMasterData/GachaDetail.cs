/*
 * Holds one gacha detail row and converts it to and from a Thrift protocol. Id, Group and
 * OrderInGroup are required and always written. The four strings are optional: their setters raise
 * matching __isset flags, and Write checks each flag together with a null test. The constructor
 * covers only the required fields, so the strings stay null and unflagged until assigned or read.
 * Group is also the key the partial GachaGroup property uses for its lookup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the GachaDetail table, serialized as a Thrift struct with field IDs 1 to 7. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public partial class GachaDetail : BridaFen.Pulse.Domain.Models.MasterDataModel, IGachaDetail, TBase
	{
		/// <summary>
		/// One flag per optional string. The property setters set them and no shown code clears
		/// them, so a flag means the string was assigned at some point, not that it is currently
		/// non-null.
		/// </summary>
		public Isset __isset;

		public long Id { get; set; }

		/// <summary>
		/// Group and OrderInGroup are I32 on the wire, unlike Id, which is I64.
		/// </summary>
		public int Group { get; set; }

		public int OrderInGroup { get; set; }

		private string _shortDescLK;

		public string ShortDescLK
		{
			get
			{
				return _shortDescLK;
			}
			set
			{
				// The flag is raised on any assignment, including a null one and the assignments
				// Read makes.
				__isset.shortDescLK = true;
				this._shortDescLK = value;
			}
		}

		private string _longDescLK;

		public string LongDescLK
		{
			get
			{
				return _longDescLK;
			}
			set
			{
				__isset.longDescLK = true;
				this._longDescLK = value;
			}
		}

		private string _infoUrl;

		public string InfoUrl
		{
			get
			{
				return _infoUrl;
			}
			set
			{
				__isset.infoUrl = true;
				this._infoUrl = value;
			}
		}

		private string _gachaNameLocKey;

		public string GachaNameLocKey
		{
			get
			{
				return _gachaNameLocKey;
			}
			set
			{
				__isset.gachaNameLocKey = true;
				this._gachaNameLocKey = value;
			}
		}

		[Serializable]
		public struct Isset
		{
			public bool shortDescLK;
			public bool longDescLK;
			public bool infoUrl;
			public bool gachaNameLocKey;
		}

		public GachaDetail()
		{
		}

		public GachaDetail(long id, int group, int orderInGroup) : this()
		{
			this.Id = id;
			this.Group = group;
			this.OrderInGroup = orderInGroup;
		}

		/// <summary>
		/// Required presence is tracked in locals. The optional strings need none because their
		/// setters record presence in __isset. Fields absent from the wire keep whatever the
		/// instance held before, so a reused object can carry old strings over.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			bool isset_group2 = false;
			bool isset_orderInGroup3 = false;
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
						if (field.Type == TType.I32)
						{
							Group = iprot.ReadI32();
							isset_group2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I32)
						{
							OrderInGroup = iprot.ReadI32();
							isset_orderInGroup3 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Example: if field 4 arrives as I32, it is skipped, ShortDescLK and its flag
					// stay unchanged, and Read still succeeds because the field is optional.
					case 4:
						if (field.Type == TType.String)
						{
							ShortDescLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.String)
						{
							LongDescLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.String)
						{
							InfoUrl = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.String)
						{
							GachaNameLocKey = iprot.ReadString();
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
			// This throws only after the whole struct is read, so optional strings already
			// assigned remain on the instance when it fails.
			if (!isset_id1)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_group2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_orderInGroup3)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("GachaDetail");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			field.Name = "group";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Group);
			oprot.WriteFieldEnd();
			field.Name = "orderInGroup";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(OrderInGroup);
			oprot.WriteFieldEnd();
			// The private backing field is only assigned through the setter, so a non-null value
			// always has its flag set. The null check is what keeps an explicitly nulled string
			// off the wire.
			if (ShortDescLK != null && __isset.shortDescLK)
			{
				field.Name = "shortDescLK";
				field.Type = TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(ShortDescLK);
				oprot.WriteFieldEnd();
			}
			if (LongDescLK != null && __isset.longDescLK)
			{
				field.Name = "longDescLK";
				field.Type = TType.String;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(LongDescLK);
				oprot.WriteFieldEnd();
			}
			if (InfoUrl != null && __isset.infoUrl)
			{
				field.Name = "infoUrl";
				field.Type = TType.String;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(InfoUrl);
				oprot.WriteFieldEnd();
			}
			if (GachaNameLocKey != null && __isset.gachaNameLocKey)
			{
				field.Name = "gachaNameLocKey";
				field.Type = TType.String;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(GachaNameLocKey);
				oprot.WriteFieldEnd();
			}
			// An omitted optional field simply has no entry before the Stop marker, and a reader
			// then leaves that property null.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Null strings append nothing, so an unset InfoUrl prints as its label followed by an
		/// empty value.
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("GachaDetail(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",Group: ");
			__sb.Append(Group);
			__sb.Append(",OrderInGroup: ");
			__sb.Append(OrderInGroup);
			__sb.Append(",ShortDescLK: ");
			__sb.Append(ShortDescLK);
			__sb.Append(",LongDescLK: ");
			__sb.Append(LongDescLK);
			__sb.Append(",InfoUrl: ");
			__sb.Append(InfoUrl);
			__sb.Append(",GachaNameLocKey: ");
			__sb.Append(GachaNameLocKey);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
