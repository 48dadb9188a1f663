/*
 * Converts one chat announcement row to and from a Thrift struct of twelve fields: seven required
 * numeric and bool fields and five optional strings. Each optional string has a backing field and
 * a setter that raises its flag in __isset, and Write checks both that flag and null before
 * emitting the string. Read fills the properties as fields arrive, tracks the required ones in
 * local flags, and throws INVALID_DATA after the struct end if any is missing. Read assigns
 * optional strings through their setters, so a decoded object writes back the same optional fields
 * it received.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	/// <summary>
	/// One row of the ChatAnnouncement table, serialized as a Thrift struct with field IDs 1 to 12. Fields with an Isset flag are optional on the wire; all others must be present or Read throws.
	/// </summary>
	[Serializable]
	public class ChatAnnouncement : BridaFen.Pulse.Domain.Models.MasterDataModel, IChatAnnouncement, TBase
	{
		/// <summary>
		/// Presence flags for the five optional strings; they all start false, and nothing in this
		/// class turns them off once the setters turn them on.
		/// </summary>
		public Isset __isset;

		public long Id { get; set; }

		public int Type { get; set; }

		private string _title;

		public string Title
		{
			get
			{
				return _title;
			}
			// Assigning any value, including null, marks Title as set; Write still leaves it out
			// when the value is null.
			set
			{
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

		private string _message;

		public string Message
		{
			get
			{
				return _message;
			}
			set
			{
				__isset.message = true;
				this._message = value;
			}
		}

		private string _messageLK;

		public string MessageLK
		{
			get
			{
				return _messageLK;
			}
			set
			{
				__isset.messageLK = true;
				this._messageLK = value;
			}
		}

		private string _destination;

		public string Destination
		{
			get
			{
				return _destination;
			}
			set
			{
				__isset.destination = true;
				this._destination = value;
			}
		}

		public int StartAt { get; set; }

		public int EndAt { get; set; }

		public long GachaId { get; set; }

		public long RegionId { get; set; }

		public bool IsLocalTime { get; set; }

		[Serializable]
		public struct Isset
		{
			public bool title;
			public bool titleLK;
			public bool message;
			public bool messageLK;
			public bool destination;
		}

		public ChatAnnouncement()
		{
		}

		/// <summary>
		/// Sets only the required fields; the optional strings stay null with their flags false, so
		/// assign them through the properties if they should be written.
		/// </summary>
		public ChatAnnouncement(long id, int type, int startAt, int endAt, long gachaId, long regionId, bool isLocalTime) : this()
		{
			this.Id = id;
			this.Type = type;
			this.StartAt = startAt;
			this.EndAt = endAt;
			this.GachaId = gachaId;
			this.RegionId = regionId;
			this.IsLocalTime = isLocalTime;
		}

		/// <summary>
		/// Nothing is reset first: properties missing from the stream keep whatever values the
		/// object already held, and an optional flag that was set earlier stays set.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool isset_id1 = false;
			bool isset_type2 = false;
			bool isset_startAt8 = false;
			bool isset_endAt9 = false;
			bool isset_gachaId10 = false;
			bool isset_regionId11 = false;
			bool isset_isLocalTime12 = false;
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				// Unknown IDs fall to default and are skipped, so a stream with extra fields still
				// decodes; a known ID with the wrong wire type is skipped too, and for a required
				// field that leads to a throw below.
				switch (field.ID)
				{
					case 1:
						// Id must arrive as a 64-bit integer; a 32-bit encoding of the same number
						// is skipped, not widened.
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
							Type = iprot.ReadI32();
							isset_type2 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						// Title is optional, so no local flag is kept here; the Title setter
						// records its presence in __isset instead.
						if (field.Type == TType.String)
						{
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
							Message = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.String)
						{
							MessageLK = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.String)
						{
							Destination = iprot.ReadString();
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.I32)
						{
							StartAt = iprot.ReadI32();
							isset_startAt8 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.I32)
						{
							EndAt = iprot.ReadI32();
							isset_endAt9 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.I64)
						{
							GachaId = iprot.ReadI64();
							isset_gachaId10 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.I64)
						{
							RegionId = iprot.ReadI64();
							isset_regionId11 = true;
						}
						else
						{
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						// IsLocalTime must arrive as a Thrift bool; an integer-encoded value is
						// skipped, and the required check then fails.
						if (field.Type == TType.Bool)
						{
							IsLocalTime = iprot.ReadBool();
							isset_isLocalTime12 = true;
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
			if (!isset_type2)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			// Example: a stream with fields 1 to 7 but no field 8 passes the two checks above and
			// throws here, after Id, Type and any strings have already been stored in this object.
			if (!isset_startAt8)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_endAt9)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_gachaId10)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_regionId11)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
			if (!isset_isLocalTime12)
			{
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}

		/// <summary>
		/// Emits fields in ascending ID order and reuses one TField, overwriting its Name, Type and
		/// ID before each WriteFieldBegin; required fields are always written, even when they still
		/// hold their defaults.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("ChatAnnouncement");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "id";
			field.Type = TType.I64;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(Id);
			oprot.WriteFieldEnd();
			field.Name = "type";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Type);
			oprot.WriteFieldEnd();
			// Both tests are needed: the flag alone would let through a null assigned via the
			// setter, and the null check alone would ignore whether the field was ever set.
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
			if (Message != null && __isset.message)
			{
				field.Name = "message";
				field.Type = TType.String;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Message);
				oprot.WriteFieldEnd();
			}
			if (MessageLK != null && __isset.messageLK)
			{
				field.Name = "messageLK";
				field.Type = TType.String;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(MessageLK);
				oprot.WriteFieldEnd();
			}
			if (Destination != null && __isset.destination)
			{
				field.Name = "destination";
				field.Type = TType.String;
				field.ID = 7;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Destination);
				oprot.WriteFieldEnd();
			}
			field.Name = "startAt";
			field.Type = TType.I32;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(StartAt);
			oprot.WriteFieldEnd();
			field.Name = "endAt";
			field.Type = TType.I32;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(EndAt);
			oprot.WriteFieldEnd();
			field.Name = "gachaId";
			field.Type = TType.I64;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(GachaId);
			oprot.WriteFieldEnd();
			field.Name = "regionId";
			field.Type = TType.I64;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			oprot.WriteI64(RegionId);
			oprot.WriteFieldEnd();
			field.Name = "isLocalTime";
			field.Type = TType.Bool;
			field.ID = 12;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(IsLocalTime);
			oprot.WriteFieldEnd();
			// The Stop marker is what ends the field loop in Read on the receiving side.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// A null string appends nothing, so an unset Title shows as an empty value between its
		/// label and the next comma.
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb = new StringBuilder("ChatAnnouncement(");
			__sb.Append("Id: ");
			__sb.Append(Id);
			__sb.Append(",Type: ");
			__sb.Append(Type);
			__sb.Append(",Title: ");
			__sb.Append(Title);
			__sb.Append(",TitleLK: ");
			__sb.Append(TitleLK);
			__sb.Append(",Message: ");
			__sb.Append(Message);
			__sb.Append(",MessageLK: ");
			__sb.Append(MessageLK);
			__sb.Append(",Destination: ");
			__sb.Append(Destination);
			__sb.Append(",StartAt: ");
			__sb.Append(StartAt);
			__sb.Append(",EndAt: ");
			__sb.Append(EndAt);
			__sb.Append(",GachaId: ");
			__sb.Append(GachaId);
			__sb.Append(",RegionId: ");
			__sb.Append(RegionId);
			__sb.Append(",IsLocalTime: ");
			__sb.Append(IsLocalTime);
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
